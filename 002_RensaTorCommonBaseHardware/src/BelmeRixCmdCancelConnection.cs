/*
 * Represents the cancel-connection command of the "GAP" group as one peer address that can be read
 * from a byte buffer or written back to bytes. Create reads the address at the caller's index and
 * advances that index. GetBytes writes the same single field, so its output has the layout Create
 * expects. The attributes tag the class with "FE9D", "1.0" and a timeout argument of "30000".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "30000")]
    [BelmeRixDongleCmd("FE9D", "1.0")]
    public class BelmeRixCmdCancelConnection : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The only payload field. It is set once by the public constructor or by Create and never
        /// changed afterwards.
        /// </summary>
        private BelmeRixBdAddr m_peerBDAddr;

        #endregion

        #region Properties

        public BelmeRixBdAddr PeerBDAddr { get { return m_peerBDAddr; } }

        #endregion


        #region Constructor
        public BelmeRixCmdCancelConnection(BelmeRixBdAddr peerBDAddr)
            : base("CMD_CANCEL_CONNECTION", "GAP")
        {
            m_peerBDAddr = peerBDAddr;
        }

        /// <summary>
        /// Leaves m_peerBDAddr null. Only Create uses it, and Create either fills the field or
        /// hands back null.
        /// </summary>
        private BelmeRixCmdCancelConnection()
            : base("CMD_CANCEL_CONNECTION", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the address starting at data[index]. The finally block also runs on the early
        /// return, so every failure or exception ends with obj null and a false result.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdCancelConnection obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdCancelConnection();

                success = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
                if (!success)
                {
                    return success;
                }
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }

        /// <summary>
        /// The result holds only the address bytes. The field must be non-null here, which a
        /// successful Create guarantees and the public constructor does not check.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_peerBDAddr.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
