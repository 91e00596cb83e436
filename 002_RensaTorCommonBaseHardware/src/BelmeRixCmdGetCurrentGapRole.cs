/*
 * Defines a payload-free command tagged with a code attribute and a request-timeout flag. Create
 * builds a fresh instance from the constructor alone and leaves index untouched. Nothing is parsed
 * from data.
 */
using System;

using RensaTor.Common.Base.Hardware;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware {
    [BelmeRixDongleCmd("FC04", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdGetCurrentGapRole : BelmeRixProtocolCmdBase {
        #region Constructors
        public BelmeRixCmdGetCurrentGapRole() : base("CMD_GET_CURRENT_GAP_ROLE", "General") {
						
        }

        /// <summary>
        /// Succeeds unless construction throws; in that case the catch sets ret false and obj comes
        /// back null.
        /// </summary>
        public static bool Create(byte [] data, ref int index, out BelmeRixCmdGetCurrentGapRole obj) {

            bool ret = false;
            obj = null;

            try {
								obj = new BelmeRixCmdGetCurrentGapRole();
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
