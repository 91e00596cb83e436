/*
 * Defines a command with no fields, tagged by a code attribute and a request-timeout flag. Create
 * constructs an instance and reads nothing, so index does not move.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC0D", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdGetRssi : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetRssi() : base("CMD_GET_RSSI", "General") {
						
        }

        /// <summary>
        /// An exception during construction yields false with obj null; otherwise the result is
        /// true.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetRssi obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetRssi();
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
