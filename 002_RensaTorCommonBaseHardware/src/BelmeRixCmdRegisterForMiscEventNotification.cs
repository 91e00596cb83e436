/*
 * Defines a payload-free command that, unlike the others here, carries no code or request-timeout
 * attribute. Create builds an instance without reading data, so index is unchanged.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    public class BelmeRixCmdRegisterForMiscEventNotification : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdRegisterForMiscEventNotification() : base("CMD_REGISTER_FOR_MISC_EVENT_NOTIFICATION", "General") {
						
        }

        /// <summary>
        /// Any construction exception is caught and reported as false with obj null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdRegisterForMiscEventNotification obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdRegisterForMiscEventNotification();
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
