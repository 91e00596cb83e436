/*
 * Defines a payload-free command tagged with a code attribute. Unlike its siblings, its
 * request-timeout attribute takes a second argument, "5000". Create builds an instance without
 * reading data or moving index.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FC07", "1.0")]
    public class BelmeRixCmdInitBleStack : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdInitBleStack() : base("CMD_INIT_BLE_STACK", "General") {
						
        }

        /// <summary>
        /// Returns true unless the constructor throws, in which case obj is null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdInitBleStack obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdInitBleStack();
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
