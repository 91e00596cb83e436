using System.IO;
using System.Text;
using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Command code and version for the dongle. Requests time out after 5000 (units set by the
    /// attribute's reader). The payload is just the serialized address, so the byte layout follows
    /// BelmeRixBdAddr.
    /// </summary>
    [BelmeRixDongleCmd("FE83", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdSetLocalBDAddr : BelmeRixProtocolCmdBase
    {
        #region Fields
        private BelmeRixBdAddr m_localBDAddr;
        #endregion

        #region Constructor
        public BelmeRixCmdSetLocalBDAddr(BelmeRixBdAddr localBDAddr)
            : base("CMD_SET_BLUETOOTH_DEVICE_ADDRESS", "GAP")
        {

            m_localBDAddr = localBDAddr;

        }

        /// <summary>
        /// Only Create uses this constructor. It leaves the address null until parsing fills it in,
        /// so the instance must not escape before the parse succeeds.
        /// </summary>
        private BelmeRixCmdSetLocalBDAddr()
            : base("CMD_SET_BLUETOOTH_DEVICE_ADDRESS", "GAP")
        {
        }
        #endregion

        #region Class members
        public BelmeRixBdAddr LocalBDAddr
        {
            get { return m_localBDAddr; }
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetLocalBDAddr obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdSetLocalBDAddr();
                // The field is passed straight as the out target, so a partial parse writes into
                // obj. The finally block then drops obj, so callers never see a half-built
                // command.
                retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_localBDAddr);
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
                // The early return inside try also runs through here. Both a false result and an
                // exception therefore leave obj null. On failure index may already have moved past
                // some bytes.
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
            // Starts empty and grows on each copy. With a null address the next call throws;
            // nothing here catches it.
            bytes = new byte[0];

            byte[] localBDAddr_bytes;
            m_localBDAddr.GetBytes(out localBDAddr_bytes);
            ArrayResizeAndCopy(localBDAddr_bytes, 0, ref bytes, ref index, localBDAddr_bytes.Length);
        }
        #endregion
    }
}
