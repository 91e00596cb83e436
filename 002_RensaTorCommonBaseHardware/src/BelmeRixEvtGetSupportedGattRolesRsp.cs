/*
 * Represents the EVT_GET_SUPPORTED_GATT_ROLES_RESPONSE event in the General group: a command
 * opcode word and a BelmeRixByte flag field. Create reads the two in order from a byte array using
 * a shared ref index and returns either a complete object or null. GetBytes writes them out in the
 * same order. The class mirrors the supported GAP roles response field for field, differing only
 * in its name and attribute string.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0407", "1.0")]
    public class BelmeRixEvtGetSupportedGattRolesRsp : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_commandOpCode = null;
        /// <summary>
        /// The flags are stored as one BelmeRixByte. This class neither checks nor interprets
        /// individual bits.
        /// </summary>
        BelmeRixByte m_supportedGattRolesFlag = null;
        public BelmeRixEvtGetSupportedGattRolesRsp(BelmeRixWord commandOpCode, BelmeRixByte supportedGattRolesFlag)
            : base("EVT_GET_SUPPORTED_GATT_ROLES_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_supportedGattRolesFlag = supportedGattRolesFlag;
        }

        /// <summary>
        /// This constructor is reachable only from Create, which fills the fields after
        /// constructing the object.
        /// </summary>
        private BelmeRixEvtGetSupportedGattRolesRsp()
            : base("EVT_GET_SUPPORTED_GATT_ROLES_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixByte SupportedGattRolesFlag { get { return m_supportedGattRolesFlag; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetSupportedGattRolesRsp obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetSupportedGattRolesRsp();

                    // The opcode read moves index forward. The flag is then read from wherever it
                    // stopped.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    // A failure here discards the object even though the opcode was read, and
                    // returns false.
                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_supportedGattRolesFlag);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // Exceptions from the readers are caught and treated the same as a false
                    // return.
                    rtn = false;
                }
            } while (false);

            // The index consumed by the successful first read is not given back when the second
            // read fails.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // The output is the opcode's bytes followed directly by the flag's bytes, in the order
            // Create expects.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_supportedGattRolesFlag.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
