/*
 * Represents a scan stopped notification, an event with no payload fields.
 */
using System;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0691", "1.0")]
    public class BelmeRixEvtScanStoppedNotification : BelmeRixProtocolCmdBase
    {
        public BelmeRixEvtScanStoppedNotification() : base("EVT_SCAN_STOPPED_NOTIFICATION", "GAP")
        {
        }

        /// <summary>
        /// Reads nothing from data and leaves index untouched, so it succeeds on any input,
        /// including an empty or null array. It fails only if construction throws.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtScanStoppedNotification obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtScanStoppedNotification();
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            finally
            {
                if (!ret)
                {
                    obj = null;
                }
            }
            return ret;
        }
    }
}
