/*
 * Defines a command with no payload, tagged with a code attribute and a request-timeout attribute.
 * Create returns a new instance without reading data, so index stays put. It fails only if
 * construction throws.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmdRequestTimeout("True")]
    [BelmeRixDongleCmd("FC08", "1.0")]
    public class BelmeRixCmdHostDisconnectNotification : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdHostDisconnectNotification() : base("CMD_HOST_DISCONNECT_NOTIFICATION", "General") {
						
        }

        /// <summary>
        /// A thrown exception becomes a false return, and the finally block then guarantees obj is
        /// null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdHostDisconnectNotification obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdHostDisconnectNotification();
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
