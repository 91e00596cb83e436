using System;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// This command will return the firmware version running on the attached CSR BLE device.
	/// The response events for this command are:
	/// 	SUCCESS /
	/// 	FAIL    / 
	/// 	CMD_GET_FIRMWARE_VERSION_RESPONSE
	/// </summary>
	[BelmeRixDongleCmd("FC02", "1.0")]
	[BelmeRixDongleCmdRequestTimeout("True")]
	public class BelmeRixCmdGetFirmwareVersion : BelmeRixProtocolCmdBase
	{
        /// <summary>
        /// Takes no arguments; the request carries no payload beyond its command code.
        /// </summary>
        public BelmeRixCmdGetFirmwareVersion() : base("CMD_GET_FIRMWARE_VERSION", "General")
        {
		}

        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new CMD_GET_FIRMWARE_VERSION object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetFirmwareVersion obj)
		{
			// Succeeds with any input, even null or empty data, since no bytes are read.
			bool retValue = false;
			obj = null;
			try
			{
				// index is not moved, so a caller that steps past the command must do so itself.
				obj = new BelmeRixCmdGetFirmwareVersion();

				retValue = true;                
			}
            catch (Exception)
            {
                // Reached only if construction throws.
                retValue = false;
            }
            finally
			{
				// Clears obj on failure to match the Create contract.
				if(!retValue) obj = null;
			}

			return retValue;
		}
        #endregion
	}
}
