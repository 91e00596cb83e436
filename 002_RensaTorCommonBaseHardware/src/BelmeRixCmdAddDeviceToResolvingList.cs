/*
 * Represents a GAP command that carries two Identity Resolving Keys and a peer identity address,
 * and turns it into a byte payload or reads it back from one. Create reads the fields from a
 * buffer in the order peer IRK, local IRK, peer address. GetBytes writes them in that same order,
 * so a payload written by one can be read by the other. The public constructor builds a command to
 * send. The private constructor lets Create fill the fields itself.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEAB", "1.2")]
    public class BelmeRixCmdAddDeviceToResolvingList : BelmeRixProtocolCmdBase
    {
        #region Private members
        /// <summary>
        /// Set either by the public constructor or by Create. The constructor stores the values as
        /// given and does not check their length.
        /// </summary>
        private BelmeRixData<Byte> m_peerIrk;
        private BelmeRixData<Byte> m_localIrk;
        private BelmeRixBdAddr m_peerIdAddr;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="peerIrk">Peer device Identity Resolving Key (IRK) value<para>(BelmeRixData<Byte>)<p> <p>16-byte peer device IRK value<p></para></param>
        /// <param name="localIrk">Local device Identity Resolving Key (IRK) value<para>(BelmeRixData<Byte>)<p> <p>16-byte local device IRK value<p></para></param>
        /// <param name="peerIdAddr">Peer device Identity Address<para>(BelmeRixBdAddr)<p> <p>6-byte Peer device BD (Bluetooth Device) address<p></para></param>
        public BelmeRixCmdAddDeviceToResolvingList(BelmeRixData<Byte> peerIrk, BelmeRixData<Byte> localIrk, BelmeRixBdAddr peerIdAddr) : 
            base("CMD_ADD_DEVICE_TO_RESOLVING_LIST", "GAP")
        {
            m_peerIrk = peerIrk;
            m_localIrk = localIrk;
            m_peerIdAddr = peerIdAddr;
        }
		
		/// <summary>
		/// Leaves every field unset. Only Create uses it, and Create then assigns each field
		/// through an out argument.
		/// </summary>
		private BelmeRixCmdAddDeviceToResolvingList() : 
            base("CMD_ADD_DEVICE_TO_RESOLVING_LIST", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixCmdAddDeviceToResolvingList specific properties
        /// <summary>
        /// Peer device Identity Resolving Key (IRK) value
        /// </summary>
        public BelmeRixData<Byte> PeerIrk
        {
            get { return m_peerIrk; }
        }
        /// <summary>
        /// Local device Identity Resolving Key (IRK) value
        /// </summary>
        public BelmeRixData<Byte> LocalIrk
        {
            get { return m_localIrk; }
        }
        /// <summary>
        /// Peer device Identity Address
        /// </summary>
        public BelmeRixBdAddr PeerIdAddr
        {
            get { return m_peerIdAddr; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdAddDeviceToResolvingList obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdAddDeviceToResolvingList();
                // Each parser reads at the current index and moves index past what it read, so
                // each field starts where the previous one ended. If a parser fails, the method
                // returns at once and obj is cleared, but index is not moved back here.
                success = BelmeRixData<Byte>.Create(data, ref index, out obj.m_peerIrk);
                if (!success)
                    return success;
                success = BelmeRixData<Byte>.Create(data, ref index, out obj.m_localIrk);
                if (!success)
                    return success;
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
                // Runs on an early return, a false result and a caught exception alike, so a false
                // result always comes with a null obj.
                if (!success)
                    obj = null;
            }
            return success;
        }

        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            // Starts empty. ArrayResizeAndCopy gets bytes and arrIndex by ref, so each field's
            // bytes are placed after those of the previous field.
            bytes = new byte[0];
            byte[] tmpArr;

            m_peerIrk.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
            m_localIrk.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
            m_peerIdAddr.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
