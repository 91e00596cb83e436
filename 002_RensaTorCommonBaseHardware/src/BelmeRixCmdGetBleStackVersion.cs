/*
 * Defines a command with no payload. It carries a code attribute and a request-timeout attribute.
 * Create builds an instance without reading data, so index stays where the caller left it.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmdRequestTimeout("True")]
    [BelmeRixDongleCmd("FC0C", "1.0")]
    public class BelmeRixCmdGetBleStackVersion : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetBleStackVersion() : base("CMD_GET_BLE_STACK_VERSION", "General") {
						
        }

        /// <summary>
        /// Never reads data or index; the only way to fail is an exception from the constructor.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetBleStackVersion obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetBleStackVersion();
                ret = true;
            } catch(Exception e){
                ret = false;
            }finally {
                // Clears obj whenever ret is false, so a caller never receives a half-made object.
                if (ret == false)
                    obj = null;

            }
            return ret;
        }

				#endregion
					


					}

}
