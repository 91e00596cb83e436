using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Command code and version, with a 5000 request timeout. This command has no payload and
    /// defines no GetBytes of its own.
    /// </summary>
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE8C", "1.0")]
    public class BelmeRixCmdGetLocalDeviceSecurity : BelmeRixProtocolCmdBase
    {
        #region Constructor
        /// <summary>
        /// Public and without parameters, because the request carries no fields.
        /// </summary>
        public BelmeRixCmdGetLocalDeviceSecurity()
            : base("CMD_GET_LOCAL_DEVICE_SECURITY", "GAP")
        {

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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetLocalDeviceSecurity obj)
        {
            // Consumes no bytes and leaves index where it was. It succeeds regardless of what data
            // holds.
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGetLocalDeviceSecurity();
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
        #endregion
    }
}
