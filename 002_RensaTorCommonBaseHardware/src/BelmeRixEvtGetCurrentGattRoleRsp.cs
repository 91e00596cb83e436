/*
 * Represents the EVT_GET_CURRENT_GATT_ROLE_RESPONSE event in the General group: a command opcode
 * word followed by one BelmeRixByte for the current GATT role. Create consumes the two fields from
 * a byte array in that order through one ref index and yields either a filled object or null.
 * GetBytes rebuilds the bytes in the same order, so the two methods must change together.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0408", "1.0")]
    public class BelmeRixEvtGetCurrentGattRoleRsp : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_commandOpCode = null;
        BelmeRixByte m_currentGattRole = null;
        public BelmeRixEvtGetCurrentGattRoleRsp(BelmeRixWord commandOpCode, BelmeRixByte currentGattRole)
            : base("EVT_GET_CURRENT_GATT_ROLE_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_currentGattRole = currentGattRole;
        }

        /// <summary>
        /// Only Create calls this constructor. Both fields stay null until the reads below assign
        /// them.
        /// </summary>
        private BelmeRixEvtGetCurrentGattRoleRsp()
            : base("EVT_GET_CURRENT_GATT_ROLE_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixByte CurrentGattRole { get { return m_currentGattRole; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetCurrentGattRoleRsp obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetCurrentGattRoleRsp();

                    // The opcode sits first and the role follows it directly, so any change in how
                    // much this read consumes moves where the role is taken from.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    // For example, if data holds the opcode but nothing after it, this read fails
                    // and Create returns false with obj null.
                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_currentGattRole);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // A thrown exception is treated the same as a reader returning false.
                    rtn = false;
                }
            } while (false);

            // index is left where the reads stopped and is not reset to its starting value.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // c starts at zero and is advanced through each append, so the role lands right after
            // the opcode's bytes.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_currentGattRole.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
