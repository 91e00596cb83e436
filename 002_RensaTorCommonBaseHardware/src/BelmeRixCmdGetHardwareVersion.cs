/*
 * Defines an empty-payload command with a code attribute and a request-timeout attribute. Create
 * does not consume data, so index stays at the caller's position. It succeeds unless the
 * constructor throws.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC0B", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdGetHardwareVersion : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetHardwareVersion() : base("CMD_GET_HARDWARE_VERSION", "General") {
						
        }

        /// <summary>
        /// Failure only arises from an exception, which turns into a false return with obj null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetHardwareVersion obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetHardwareVersion();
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
