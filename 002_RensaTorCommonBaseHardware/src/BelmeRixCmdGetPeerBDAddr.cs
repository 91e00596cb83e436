using System.IO;
using System.Text;
using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Command code and version, with a 5000 request timeout. The payload is only the one-byte-wide
    /// device handle field, as BelmeRixByte serializes it.
    /// </summary>
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE84", "1.2")]
    public class BelmeRixCmdGetPeerBDAddr : BelmeRixProtocolCmdBase
    {
        #region Fields
        private BelmeRixByte m_deviceHandle;
        #endregion

        #region Constructor
        public BelmeRixCmdGetPeerBDAddr(BelmeRixByte deviceHandle)
            : base("CMD_GET_PEER_BLUETOOTH_DEVICE_ADDRESS", "GAP")
        {

            m_deviceHandle = deviceHandle;

        }

        /// <summary>
        /// Only Create uses this constructor. The handle stays unset until parsing fills it.
        /// </summary>
        private BelmeRixCmdGetPeerBDAddr()
            : base("CMD_GET_PEER_BLUETOOTH_DEVICE_ADDRESS", "GAP")
        {
        }
        #endregion

        #region Class members
        public BelmeRixByte DeviceHandle
        {
            get { return m_deviceHandle; }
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetPeerBDAddr obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGetPeerBDAddr();
                // Parses straight into the field. A failure returns false, and the finally block
                // then clears obj.
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle);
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
                // Covers both the early return and an exception, so a false result always comes
                // with a null obj.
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
            // The output grows from empty. Its final length is whatever BelmeRixByte.GetBytes yields.
            bytes = new byte[0];

            byte[] deviceHandle_bytes;
            m_deviceHandle.GetBytes(out deviceHandle_bytes);
            ArrayResizeAndCopy(deviceHandle_bytes, 0, ref bytes, ref index, deviceHandle_bytes.Length);
        }
        #endregion
    }
}
