/*
 * Defines a command with no fields, tagged with a code attribute and a request-timeout attribute.
 * Create returns a new instance without touching data or index. Construction is the only step that
 * could fail.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC06", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdGetCurrentGattRole : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetCurrentGattRole() : base("CMD_GET_CURRENT_GATT_ROLE", "General") {
						
        }

        /// <summary>
        /// Any exception from the constructor is swallowed and reported as a false return, with obj
        /// set to null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetCurrentGattRole obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetCurrentGattRole();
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
