/*
 * Represents the EVT_GET_RSSI_RESPONSE event in the General group, holding a command opcode word
 * and one BelmeRixByte RSSI value. Create reads the opcode and then the RSSI from a byte array via
 * a shared ref index, producing a complete object or null. GetBytes emits the same two fields in
 * the same order.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0409", "1.0")]
    public class BelmeRixEvtGetRssiRsp : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_commandOpCode = null;
        BelmeRixByte m_rssi = null;
        public BelmeRixEvtGetRssiRsp(BelmeRixWord commandOpCode, BelmeRixByte rssi)
            : base("EVT_GET_RSSI_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_rssi = rssi;
        }

        /// <summary>
        /// Used only by Create, which needs an instance to exist before it can read into its
        /// fields.
        /// </summary>
        private BelmeRixEvtGetRssiRsp()
            : base("EVT_GET_RSSI_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixByte Rssi { get { return m_rssi; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetRssiRsp obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetRssiRsp();

                    // If the opcode cannot be read, the RSSI read is skipped entirely.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    // The RSSI is taken from the position immediately after the opcode, as left in
                    // index by the previous read.
                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_rssi);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    rtn = false;
                }
            } while (false);

            // index is not restored on failure, so it may sit after the opcode even though obj is
            // null.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // The result is the opcode's bytes then the RSSI's bytes. The RSSI value is copied as
            // produced by its own GetBytes, with no conversion here.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_rssi.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
