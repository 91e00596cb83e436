/*
 * Represents the "GAP" command that registers for current-connection-parameters notifications. It
 * carries no payload. Unlike most commands here it has neither the dongle command attribute nor
 * the timeout attribute. Create just returns a new instance.
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    public class BelmeRixCmdRegisterForCurrentConnectionParametersNotification : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdRegisterForCurrentConnectionParametersNotification()
            : base("CMD_REGISTER_FOR_CURRENT_CONNECTION_PARAMETERS_NOTIFICATION", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads no input, so data is unused and index unchanged. Success depends only on the
        /// constructor not throwing.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterForCurrentConnectionParametersNotification obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdRegisterForCurrentConnectionParametersNotification();

                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }
        #endregion

    }
}
