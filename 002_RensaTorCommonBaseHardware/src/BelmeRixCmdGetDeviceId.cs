using System;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// This command returns the USB Serial Number of the connected CSR devkit.
	/// The response events for this command are:
	/// 	SUCCESS / 
	/// 	FAIL    / 
	/// 	CMD_GET_DEVICE_ID_RESPONSE
	/// </summary>
	[BelmeRixDongleCmd("FC00", "1.0")]
	[BelmeRixDongleCmdRequestTimeout("True", "1000")]
	public class BelmeRixCmdGetDeviceId : BelmeRixProtocolCmdBase
	{
        /// <summary>
        /// The command has no parameters; unlike the two version queries, its timeout attribute
        /// gives an explicit value.
        /// </summary>
        public BelmeRixCmdGetDeviceId() : base("CMD_GET_DEVICE_ID", "General")
        {
		}

        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new CMD_GET_DEVICE_ID object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetDeviceId obj)
		{
			// No payload is read, so index is never advanced and data is never inspected.
			bool retValue = false;
			obj = null;
			try
			{
				// Only construction can fail here, and the catch turns any exception into false.
				obj = new BelmeRixCmdGetDeviceId();

				retValue = true;                
			}
            catch (Exception)
            {
                retValue = false;
            }
            finally
			{
				// Kept for the same null-on-failure contract as the other Create methods.
				if(!retValue) obj = null;
			}

			return retValue;
		}
        #endregion
	}
}
