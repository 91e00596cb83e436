/*
 * Defines a payload-free command tagged with a code attribute and a request-timeout attribute.
 * Create builds it without parsing data and leaves index where it was. It returns false only if
 * construction throws.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC03", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdGetSupportedGapRoles : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetSupportedGapRoles() : base("CMD_GET_SUPPORTED_GAP_ROLES", "General") {
						
        }

        /// <summary>
        /// The finally block nulls obj whenever ret is still false, including after a caught
        /// exception.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetSupportedGapRoles obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetSupportedGapRoles();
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
