/*
 * Represents the EVT_MISC_NOTIFICATION event in the General group. Unlike the response events
 * above, it begins with an event code word rather than a command opcode, and that word is followed
 * by a BelmeRixData<UInt16> payload. Create reads the code and then the payload through a shared
 * ref index and returns either a full object or null. GetBytes writes the code followed by the
 * payload.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0404", "1.0")]
    public class BelmeRixEvtMiscNotification : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_eventCode = null;
        /// <summary>
        /// The payload uses BelmeRixData with a UInt16 type argument, so its parsing and byte form
        /// come from that type rather than from the byte variant used elsewhere.
        /// </summary>
        BelmeRixData<UInt16> m_eventData = null;
        public BelmeRixEvtMiscNotification(BelmeRixWord eventCode, BelmeRixData<UInt16> eventData)
            : base("EVT_MISC_NOTIFICATION", "General")
        {
            this.m_eventCode = eventCode;
            this.m_eventData = eventData;
        }

        /// <summary>
        /// This constructor is private and used only by Create, leaving both fields null until they
        /// are read.
        /// </summary>
        private BelmeRixEvtMiscNotification()
            : base("EVT_MISC_NOTIFICATION", "General")
        {
        }
        
        public BelmeRixWord EventCode { get { return m_eventCode; } }
        public BelmeRixData<UInt16> EventData { get { return m_eventData; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtMiscNotification obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixEvtMiscNotification();

                    // The event code comes first, so the payload read starts at whatever index
                    // this call leaves.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_eventCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    // The payload is the last field, so any bytes after it stay unread, with index
                    // pointing at them.
                    rtn = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_eventData);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // Failures inside either reader are caught here and reported only as false.
                    rtn = false;
                }
            } while (false);

            // A failed parse leaves obj null but keeps index wherever reading stopped.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // The output is the event code's bytes then the payload's bytes, appended at offset c.
            // A null payload throws NullReferenceException.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_eventCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_eventData.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
