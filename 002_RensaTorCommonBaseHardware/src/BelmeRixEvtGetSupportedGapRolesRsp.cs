/*
 * Represents the EVT_GET_SUPPORTED_GAP_ROLES_RESPONSE event in the General group, made of a
 * command opcode word followed by a BelmeRixByte flag field. Create parses the opcode and then the
 * flag from a byte array through one ref index, returning either a filled instance or null.
 * GetBytes writes the two fields back in that same order, so the byte layout lives in two places
 * that must agree.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0405", "1.0")]
    public class BelmeRixEvtGetSupportedGapRolesRsp : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_commandOpCode = null;
        /// <summary>
        /// The class keeps this value as a single BelmeRixByte and does not split or check any
        /// individual flags.
        /// </summary>
        BelmeRixByte m_supportedGapRolesFlag = null;
        public BelmeRixEvtGetSupportedGapRolesRsp(BelmeRixWord commandOpCode, BelmeRixByte supportedGapRolesFlag)
            : base("EVT_GET_SUPPORTED_GAP_ROLES_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_supportedGapRolesFlag = supportedGapRolesFlag;
        }

        /// <summary>
        /// This constructor is private and leaves both fields null. Create is its only user.
        /// </summary>
        private BelmeRixEvtGetSupportedGapRolesRsp()
            : base("EVT_GET_SUPPORTED_GAP_ROLES_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixByte SupportedGapRolesFlag { get { return m_supportedGapRolesFlag; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetSupportedGapRolesRsp obj)
        {
            bool rtn = false;

            obj = null;
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetSupportedGapRolesRsp();

                    // The index advanced here is where the flag read begins.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    // For example, with data holding only an opcode, this read fails and the
                    // opcode just parsed is discarded with obj.
                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_supportedGapRolesFlag);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // An exception from either read is mapped to false, like an ordinary failed
                    // read.
                    rtn = false;
                }
            } while (false);

            // Setting obj back to null makes a true return the only case in which both fields are
            // set.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // The flag's bytes are appended after the opcode's at offset c, with no extra framing
            // added by this class.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_supportedGapRolesFlag.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
