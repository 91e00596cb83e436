/*
 * Represents a payload-free "GAP" registration command named
 * "CMD_REGISTER_FOR_ENHANCED_CONNECTION_NOTIFICATION". It has no dongle command or timeout
 * attribute. Create constructs an instance without reading input.
 */
using System;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    public class BelmeRixCmdRegisterForEnhancedNotification : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        #endregion

        #region Properties

        #endregion


        #region Constructor
        public BelmeRixCmdRegisterForEnhancedNotification()
            : base("CMD_REGISTER_FOR_ENHANCED_CONNECTION_NOTIFICATION", "GAP")
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Nothing is parsed, so data is ignored and index is not moved. The result is true unless
        /// construction throws.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterForEnhancedNotification obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdRegisterForEnhancedNotification();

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
