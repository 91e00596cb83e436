/*
 * Holds the two fields of a connection-terminated event, a word-sized connection handle followed
 * by a one-byte reason, and converts them to and from a byte buffer. Create parses them from data
 * at index into a new instance, and GetBytes writes them back in the same order.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0690", "1.0")]
    public class BelmeRixEvtConnectionTerminatedNotification : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixByte m_reason;

        public BelmeRixEvtConnectionTerminatedNotification(BelmeRixWord connectionHandle, BelmeRixByte reason) : base("EVT_CONNECTION_TERMINATED_NOTIFICATION", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_reason = reason;
        }

        /// <summary>
        /// Used only by Create, which fills the fields through out arguments after construction.
        /// </summary>
        private BelmeRixEvtConnectionTerminatedNotification() : base("EVT_CONNECTION_TERMINATED_NOTIFICATION", "GAP")
        {
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        public BelmeRixByte Reason
        {
            get { return m_reason; }
        }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtConnectionTerminatedNotification obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtConnectionTerminatedNotification();
                // Each field read goes through ref index, so the next read starts where this one
                // ended. The early return inside try still runs the finally block, which nulls
                // obj.
                ret = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!ret)
                {
                    return ret;
                }
                ret = BelmeRixByte.Create(data, ref index, out obj.m_reason);
                if (!ret)
                {
                    return ret;
                }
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

        /// <summary>
        /// Must emit the fields in the same order Create reads them, or a parsed event will not
        /// serialize back to the same layout.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var index = 0;
            bytes = new byte[] {};
            byte[] lb;
            m_connectionHandle.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_reason.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
        }
    }
}
