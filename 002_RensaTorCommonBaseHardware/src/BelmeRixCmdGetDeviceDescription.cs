/*
 * Defines a command without payload, tagged with a code attribute and a request-timeout flag.
 * Create skips data entirely and leaves index unchanged. It returns true unless construction
 * throws.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmdRequestTimeout("True")]
    [BelmeRixDongleCmd("FC0A", "1.0")]
    public class BelmeRixCmdGetDeviceDescription : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetDeviceDescription() : base("CMD_GET_DEVICE_DESCRIPTION", "General") {
						
        }

        /// <summary>
        /// If the constructor throws, the catch sets ret false and the finally block leaves obj
        /// null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetDeviceDescription obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetDeviceDescription();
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
