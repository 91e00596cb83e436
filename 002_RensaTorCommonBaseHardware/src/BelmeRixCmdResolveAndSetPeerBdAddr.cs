/*
 * Represents the "GAP" resolve-and-set-peer-address command as one peer address. Create reads it
 * from a buffer at the caller's index, and GetBytes writes it back in the same layout. Its timeout
 * attribute gets only "True", with no second value. The command attribute gives "FEA1" and "1.1".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True")]
    [BelmeRixDongleCmd("FEA1", "1.1")]
    public class BelmeRixCmdResolveAndSetPeerBdAddr : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The command's only field. It is assigned once by the public constructor or by Create.
        /// </summary>
        private BelmeRixBdAddr m_peerBDAddr;

        #endregion

        #region Properties

        public BelmeRixBdAddr PeerBDAddr { get { return m_peerBDAddr; } }

        #endregion


        #region Constructor
        public BelmeRixCmdResolveAndSetPeerBdAddr(BelmeRixBdAddr peerBDAddr)
            : base("CMD_RESOLVE_AND_SET_PEER_BD_ADDRESS", "GAP")
        {
            m_peerBDAddr = peerBDAddr;
        }

        /// <summary>
        /// Used only by Create. The address field stays null until parsing fills it.
        /// </summary>
        private BelmeRixCmdResolveAndSetPeerBdAddr()
            : base("CMD_RESOLVE_AND_SET_PEER_BD_ADDRESS", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses a single address starting at data[index]. A false result or exception leaves obj
        /// null thanks to the finally block, even after the early return.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdResolveAndSetPeerBdAddr obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdResolveAndSetPeerBdAddr();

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
        /// Produces only the address bytes, so the field must be non-null. That holds after a
        /// successful Create but not if null was passed to the public constructor.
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
