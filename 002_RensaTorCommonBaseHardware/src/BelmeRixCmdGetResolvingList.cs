using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Request with no payload; the resolving list comes back in the dongle's response.
    /// </summary>
    [BelmeRixDongleCmd("FEAA", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdGetResolvingList : BelmeRixProtocolCmdBase
    {
        public BelmeRixCmdGetResolvingList() : base("CMD_GET_RESOLVING_LIST", "GAP") { }

        /// <summary>
        /// Consumes no bytes from data and leaves index untouched. It returns false only if the
        /// constructor throws.
        /// </summary>
        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdGetResolvingList obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGetResolvingList();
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
