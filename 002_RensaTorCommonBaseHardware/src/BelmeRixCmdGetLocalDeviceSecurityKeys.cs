/*
 * Represents the "GAP" get-local-device-security-keys request, which sends no parameters. Create
 * only constructs an instance, and no GetBytes override appears here. The attributes give "FEA2",
 * "1.2" and timeout "5000".
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA2", "1.2")]
    public class BelmeRixCmdGetLocalDeviceSecurityKeys : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdGetLocalDeviceSecurityKeys()
            : base("CMD_GET_LOCAL_DEVICE_SECURITY_KEYS", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// No field is parsed, so data is ignored and index stays put. The method returns true for
        /// any buffer, including null.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetLocalDeviceSecurityKeys obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdGetLocalDeviceSecurityKeys();

                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }
        #endregion

    }
}
