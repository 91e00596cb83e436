/*
 * Represents a GAP command whose only parameter is a peer identity address, and converts it to and
 * from bytes. Create parses the address at the given index, and GetBytes writes the same bytes
 * back. The layout is therefore just the address.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("FEAF", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdGetLocalResolvableAddress : BelmeRixProtocolCmdBase
    {
        #region Private members
        private BelmeRixBdAddr m_peerIdAddr;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="peerIdAddr">Peer device Identity Address</param>
        public BelmeRixCmdGetLocalResolvableAddress(BelmeRixBdAddr peerIdAddr) : 
            base("CMD_GET_LOCAL_RESOLVABLE_ADDRESS", "GAP")
        {
            m_peerIdAddr = peerIdAddr;
        }

        /// <summary>
        /// Used only by Create, which fills m_peerIdAddr through an out argument.
        /// </summary>
        private BelmeRixCmdGetLocalResolvableAddress() : 
            base("CMD_GET_LOCAL_RESOLVABLE_ADDRESS", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixCmdGetLocalResolvableAddress specific properties
        /// <summary>
        /// Peer device Identity Address
        /// </summary>
        public BelmeRixBdAddr PeerIdAddr
        {
            get { return m_peerIdAddr; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdGetLocalResolvableAddress obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGetLocalResolvableAddress();
                // The address parser moves index past the address. On failure or an exception, obj
                // ends up null and index is not reset here.
                success = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerIdAddr);
                if (!success)
                    return success;
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                    obj = null;
            }
            return success;
        }

        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            // Starts empty and receives only the address bytes, so the result has exactly the
            // address's serialized length.
            bytes = new byte[0];
            byte[] tmpArr;

            m_peerIdAddr.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
