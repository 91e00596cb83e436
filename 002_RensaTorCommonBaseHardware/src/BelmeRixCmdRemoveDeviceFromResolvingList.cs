/*
 * Represents a GAP command that names one peer identity address, and converts it to and from
 * bytes. Create parses the address at the given index, and GetBytes writes the same bytes back.
 * Its layout is the address alone, the same as the resolvable address commands, so the attribute
 * code is what identifies it.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEAC", "1.2")]
    public class BelmeRixCmdRemoveDeviceFromResolvingList : BelmeRixProtocolCmdBase
    {
        #region Private members
        private BelmeRixBdAddr m_peerIdAddr;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="peerIdAddr">Peer device Identity Address<para>(BelmeRixBdAddr)<p> <p>Peer device BD address.<p></para></param>
        public BelmeRixCmdRemoveDeviceFromResolvingList(BelmeRixBdAddr peerIdAddr) : 
            base("CMD_REMOVE_DEVICE_FROM_RESOLVING_LIST", "GAP")
        {
            m_peerIdAddr = peerIdAddr;
        }
		
		/// <summary>
		/// Used only by Create, which fills m_peerIdAddr through an out argument.
		/// </summary>
		private BelmeRixCmdRemoveDeviceFromResolvingList() : 
            base("CMD_REMOVE_DEVICE_FROM_RESOLVING_LIST", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixCmdRemoveDeviceFromResolvingList specific properties
        /// <summary>
        /// Peer device Identity Address
        /// </summary>
        public BelmeRixBdAddr PeerIdAddr
        {
            get { return m_peerIdAddr; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdRemoveDeviceFromResolvingList obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdRemoveDeviceFromResolvingList();
                // The address parser moves index past the address. On failure or an exception, the
                // finally block sets obj to null, and index is not reset here.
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
