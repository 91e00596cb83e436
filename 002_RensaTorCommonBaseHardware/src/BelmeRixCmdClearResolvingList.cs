/*
 * Represents a GAP command with no parameters, so it declares no fields and no GetBytes override
 * of its own.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("FEAD", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdClearResolvingList : BelmeRixProtocolCmdBase
    {
        public BelmeRixCmdClearResolvingList() : base("CMD_CLEAR_RESOLVING_LIST", "GAP") { }

        /// <summary>
        /// Reads nothing from data and leaves index unchanged. It returns false, with obj null,
        /// only if the constructor throws.
        /// </summary>
        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdClearResolvingList obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdClearResolvingList();
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                    obj = null;
            }
            return success;
        }
    }
}
