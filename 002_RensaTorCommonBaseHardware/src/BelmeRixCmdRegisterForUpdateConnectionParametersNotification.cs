/*
 * Represents the "GAP" command that registers for update-connection-parameters notifications. It
 * carries no fields and has no dongle command or timeout attribute. Create only creates an
 * instance, and the class adds no GetBytes.
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    public class BelmeRixCmdRegisterForUpdateConnectionParametersNotification : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdRegisterForUpdateConnectionParametersNotification()
            : base("CMD_REGISTER_FOR_UPDATE_CONNECTION_PARAMETERS_NOTIFICATION", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads nothing, so data and index pass through unchanged. Even a null or empty buffer
        /// returns true with a usable object.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterForUpdateConnectionParametersNotification obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdRegisterForUpdateConnectionParametersNotification();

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
