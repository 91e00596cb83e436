using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Command code and version, with a 5000 request timeout. This command has no payload fields,
    /// and it defines no GetBytes override of its own.
    /// </summary>
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE88", "1.0")]
    public class BelmeRixCmdGetConnectionParameters : BelmeRixProtocolCmdBase
    {
        #region Constructor
        /// <summary>
        /// Public and without parameters, since there is nothing to set.
        /// </summary>
        public BelmeRixCmdGetConnectionParameters()
            : base("CMD_GET_CONNECTION_PARAMETERS", "GAP")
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetConnectionParameters obj)
        {
            // Reads no bytes and leaves index unchanged. It succeeds no matter what data holds,
            // even when data is null.
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGetConnectionParameters();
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
