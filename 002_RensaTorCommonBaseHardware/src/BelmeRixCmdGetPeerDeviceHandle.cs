using System.IO;
using System.Text;
using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Command code and version, with a 5000 request timeout. Here the lookup goes the other way
    /// from FE84: an address is sent to get a handle back.
    /// </summary>
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE85", "1.0")]
    public class BelmeRixCmdGetPeerDeviceHandle : BelmeRixProtocolCmdBase
    {
        #region Fields
        private BelmeRixBdAddr m_peerBDAddr;
        #endregion

        #region Constructor
        public BelmeRixCmdGetPeerDeviceHandle(BelmeRixBdAddr peerBDAddr)
            : base("CMD_GET_PEER_DEVICE_HANDLE", "GAP")
        {

            m_peerBDAddr = peerBDAddr;

        }

        /// <summary>
        /// Only Create uses this constructor. The address stays null until parsing succeeds.
        /// </summary>
        private BelmeRixCmdGetPeerDeviceHandle()
            : base("CMD_GET_PEER_DEVICE_HANDLE", "GAP")
        {
        }
        #endregion

        #region Class members
        public BelmeRixBdAddr PeerBDAddr
        {
            get { return m_peerBDAddr; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates the object from a byte array.
        /// </summary>
        /// <param name="data">
        /// Byte array that contains the object.
        /// </param>
        /// <param name="index">
        /// index where in to the stream of bytes the object is positioned.
        /// It will contain the index of the next byte to parse, unless we hit an exception.
        /// </param>
        /// <param name="obj">
        /// Parameter that will contain the new object.
        /// </param>
        /// <returns>
        /// Returns true if the creation has been successful.
        /// </returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetPeerDeviceHandle obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGetPeerDeviceHandle();
                // Any parse failure or exception ends in the finally block with obj set to null.
                // index may have moved anyway.
                retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                if (false == retVal)
                {
                    obj = null;
                }
            }

            return retVal;
        }
        /// <summary>
        /// Get Bytes.
        /// </summary>
        /// <value>
        /// byte array.
        /// </value>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            // The payload is exactly the serialized peer address. Throws if the address was never
            // set.
            bytes = new byte[0];

            byte[] peerBDAddr_bytes;
            m_peerBDAddr.GetBytes(out peerBDAddr_bytes);
            ArrayResizeAndCopy(peerBDAddr_bytes, 0, ref bytes, ref index, peerBDAddr_bytes.Length);
        }
        #endregion
    }
}
