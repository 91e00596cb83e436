using System;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// This command will return the device supported tool version.
	/// The response events for this command are:
	/// 	SUCCESS /
	/// 	FAIL    / 
	/// 	CMD_GET_SUPPORTED_TOOL_VERSION_RESPONSE
	/// </summary>
	[BelmeRixDongleCmd("FC01", "1.0")]
	[BelmeRixDongleCmdRequestTimeout("True")]
	public class BelmeRixCmdGetSupportedToolVersion : BelmeRixProtocolCmdBase
	{
        /// <summary>
        /// Parameterless command; its timeout attribute sets no explicit value.
        /// </summary>
        public BelmeRixCmdGetSupportedToolVersion() : base("CMD_GET_SUPPORTED_TOOL_VERSION", "General")
        {
		}

        #region Implementation of IBelmeRixProtocolCmd
		/// <summary>
		/// Creates a new CMD_GET_SUPPORTED_TOOL_VERSION object by parsing 
		/// the input data comprising bytes in binary protocol format.
		/// </summary>
		/// <param name="data">binary protocol data containing object data</param>
		/// <param name="index">current index in data</param>
		/// <param name="obj">new object in case function returs true. null in all other cases.</param>
		/// <returns>true if a new object was created in obj; otherwise false</returns>
		public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetSupportedToolVersion obj)
		{
			// Nothing is parsed: data and index are left untouched, and success depends only on
			// construction.
			bool retValue = false;
			obj = null;
			try
			{
				// Any bytes following the command are left for the caller to handle.
				obj = new BelmeRixCmdGetSupportedToolVersion();

				retValue = true;                
			}
            catch (Exception)
            {
                // Only a constructor exception could reach here.
                retValue = false;
            }
            finally
			{
				// Same contract as the other messages: obj is null exactly when false is returned.
				if(!retValue) obj = null;
			}

			return retValue;
		}
        #endregion
	}
}
