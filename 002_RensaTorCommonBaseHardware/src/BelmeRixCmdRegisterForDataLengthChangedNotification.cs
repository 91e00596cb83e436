/*
 * Represents the "GAP" data-length-changed notification registration command, which has no payload
 * fields. The class has no dongle command or timeout attribute and no GetBytes override. Create
 * only builds an instance.
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    public class BelmeRixCmdRegisterForDataLengthChangedNotification : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdRegisterForDataLengthChangedNotification()
            : base("CMD_REGISTER_FOR_DATA_LENGTH_CHANGED_NOTIFICATION", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Consumes zero bytes, leaving index where the caller had it. Any buffer, even null,
        /// yields true.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterForDataLengthChangedNotification obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdRegisterForDataLengthChangedNotification();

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
