/*
 * Defines a command that carries no fields, tagged with a code attribute and a request-timeout
 * flag. Create makes an instance without consuming any bytes, so index is unchanged. It reports
 * failure only on an exception.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmdRequestTimeout("True")]
    [BelmeRixDongleCmd("FC05", "1.0")]
    public class BelmeRixCmdGetSupportedGattRoles : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetSupportedGattRoles() : base("CMD_GET_SUPPORTED_GATT_ROLES", "General") {
						
        }

        /// <summary>
        /// Swallows any construction exception and returns false with obj null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetSupportedGattRoles obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetSupportedGattRoles();
                ret = true;
            } catch(Exception e){
                ret = false;
            }finally {
                if (ret == false)
                    obj = null;

            }
            return ret;
        }

				#endregion
					


					}

}
