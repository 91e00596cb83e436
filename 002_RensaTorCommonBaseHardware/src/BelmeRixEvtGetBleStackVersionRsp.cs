/*
 * Represents a response event named EVT_GET_BLE_STACK_VERSION_RESPONSE in the General group. It
 * holds a command opcode word followed by four BelmeRixByte fields for major, minor, patch and
 * build. Create parses these five fields in that order from a byte array, threading one index
 * through every read, and returns either a fully filled object or null. GetBytes concatenates the
 * same fields in the same order. Create and GetBytes are therefore mirror images, and a change to
 * one needs the same change to the other.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0403", "1.0")]
    public class BelmeRixEvtGetBleStackVersionRsp : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// All five fields stay null until the public constructor sets them or Create fills them.
        /// The opcode always comes first in both directions.
        /// </summary>
        BelmeRixWord m_commandOpCode = null;
        BelmeRixByte m_majorVersion = null;
        BelmeRixByte m_minorVersion = null;
        BelmeRixByte m_patchVersion = null;
        BelmeRixByte m_buildNumber = null;
        public BelmeRixEvtGetBleStackVersionRsp(BelmeRixWord commandOpCode, BelmeRixByte majorVersion, BelmeRixByte minorVersion, BelmeRixByte patchVersion, BelmeRixByte buildNumber)
            : base("EVT_GET_BLE_STACK_VERSION_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_majorVersion = majorVersion;
            this.m_minorVersion = minorVersion;
            this.m_patchVersion = patchVersion;
            this.m_buildNumber = buildNumber;
        }

        /// <summary>
        /// Only Create uses this constructor, so that it can start with all fields null and assign
        /// them one by one.
        /// </summary>
        private BelmeRixEvtGetBleStackVersionRsp()
            : base("EVT_GET_BLE_STACK_VERSION_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixByte MajorVersion { get { return m_majorVersion; } }
        public BelmeRixByte MinorVersion { get { return m_minorVersion; } }
        public BelmeRixByte PatchVersion { get { return m_patchVersion; } }
        public BelmeRixByte BuildNumber { get { return m_buildNumber; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetBleStackVersionRsp obj)
        {
            bool rtn = false;

            obj = null;
            // The do/while(false) runs exactly once. Each break skips the remaining reads and
            // drops to the failure cleanup below, without needing a goto or nested ifs.
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetBleStackVersionRsp();

                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    // The version parts are read major, minor, patch, build. For example, if data
                    // ends right after the opcode and this read fails, the three later reads never
                    // run and Create returns false.
                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_majorVersion);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_minorVersion);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_patchVersion);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixByte.Create(data, ref index, out obj.m_buildNumber);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // Any exception from a field reader becomes a false result instead of
                    // propagating to the caller.
                    rtn = false;
                }
            } while (false);

            // A half-parsed object is never handed out, even though index may already point past
            // several fields.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // bytes starts empty, and each block appends one field at offset c. The result is the
            // opcode's bytes followed by the four version parts. A null field throws
            // NullReferenceException.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_majorVersion.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_minorVersion.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_patchVersion.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_buildNumber.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
