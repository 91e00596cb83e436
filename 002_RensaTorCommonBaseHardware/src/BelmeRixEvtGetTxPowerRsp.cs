/*
 * Represents the EVT_GET_TX_POWER_RESPONSE event in the General group. It carries a command opcode
 * word and two BelmeRixByte fields, a channel group id and then a power level. Create parses the
 * three fields in that order from a byte array, passing one ref index through each read, and
 * yields a filled object or null. GetBytes writes the fields back in the same order. The channel
 * group id and the power level have the same type, so swapping their order in one method would
 * still parse without error but would exchange the two values.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("040C", "1.2")]
    public class BelmeRixEvtGetTxPowerRsp : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_commandOpCode = null;
        /// <summary>
        /// The channel group id is read before the power level. Both use the same reader, so only
        /// their position tells them apart.
        /// </summary>
        BelmeRixByte m_channelGroupId = null;
        BelmeRixByte m_powerLevel = null;
        public BelmeRixEvtGetTxPowerRsp(BelmeRixWord commandOpCode, BelmeRixByte channelGroupId, BelmeRixByte powerLevel)
            : base("EVT_GET_TX_POWER_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_channelGroupId = channelGroupId;
            this.m_powerLevel = powerLevel;
        }

        /// <summary>
        /// This constructor is private so that only Create produces an instance before its fields
        /// are assigned.
        /// </summary>
        private BelmeRixEvtGetTxPowerRsp()
            : base("EVT_GET_TX_POWER_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixByte ChannelGroupId { get { return m_channelGroupId; } }
        public BelmeRixByte PowerLevel { get { return m_powerLevel; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetTxPowerRsp obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetTxPowerRsp();

                    // The first read sets the starting point for the two byte fields that follow.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_channelGroupId);
                    if (rtn == false)
                    {
                        break;
                    }

                    // For example, if data ends after the channel group id, this read fails and
                    // the object is dropped, although index has already moved past two fields.
                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_powerLevel);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // Any exception raised while reading is turned into a false return.
                    rtn = false;
                }
            } while (false);

            // A true result guarantees that all three fields are non-null, because every other
            // path ends here with obj cleared.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // Three appends at the running offset c produce opcode, channel group id and power
            // level in that order.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_channelGroupId.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_powerLevel.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
