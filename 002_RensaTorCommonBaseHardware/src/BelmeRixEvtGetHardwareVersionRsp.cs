/*
 * Represents the EVT_GET_HARDWARE_VERSION_RESPONSE event in the General group: a command opcode
 * followed by major, minor, patch and build. Unlike the BLE stack version response, every one of
 * these five fields is a BelmeRixWord. Create parses the fields in order through one shared index
 * and returns either all of them or null. GetBytes concatenates them in the same order. With five
 * reads chained on one index, a change in the width of any field type shifts every field after it.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("040B", "1.0")]
    public class BelmeRixEvtGetHardwareVersionRsp : BelmeRixProtocolCmdBase
    {
        BelmeRixWord m_commandOpCode = null;
        /// <summary>
        /// The four version parts use BelmeRixWord rather than BelmeRixByte, so each is parsed and
        /// written with the same reader and writer as the opcode.
        /// </summary>
        BelmeRixWord m_majorVersion = null;
        BelmeRixWord m_minorVersion = null;
        BelmeRixWord m_patchVersion = null;
        BelmeRixWord m_buildNumber = null;
        public BelmeRixEvtGetHardwareVersionRsp(BelmeRixWord commandOpCode, BelmeRixWord majorVersion, BelmeRixWord minorVersion, BelmeRixWord patchVersion, BelmeRixWord buildNumber)
            : base("EVT_GET_HARDWARE_VERSION_RESPONSE", "General")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_majorVersion = majorVersion;
            this.m_minorVersion = minorVersion;
            this.m_patchVersion = patchVersion;
            this.m_buildNumber = buildNumber;
        }

        /// <summary>
        /// This constructor is private so that a caller cannot obtain an instance whose fields are
        /// null, except briefly inside Create.
        /// </summary>
        private BelmeRixEvtGetHardwareVersionRsp()
            : base("EVT_GET_HARDWARE_VERSION_RESPONSE", "General")
        {
        }
        
        public BelmeRixWord CommandOpCode { get { return m_commandOpCode; } }
        public BelmeRixWord MajorVersion { get { return m_majorVersion; } }
        public BelmeRixWord MinorVersion { get { return m_minorVersion; } }
        public BelmeRixWord PatchVersion { get { return m_patchVersion; } }
        public BelmeRixWord BuildNumber { get { return m_buildNumber; } }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetHardwareVersionRsp obj)
        {
            bool rtn = false;

            obj = null;
            // The do/while(false) is a single pass. Each break below jumps straight to the
            // cleanup, so a failed part stops the later reads.
            do
            {
                try
                {
                    obj = new BelmeRixEvtGetHardwareVersionRsp();

                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                    if (rtn == false)
                    {
                        break;
                    }

                    // The parts follow the opcode in the order major, minor, patch, build. If, for
                    // example, the patch read fails, build is never attempted and all four parts
                    // are discarded.
                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_majorVersion);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_minorVersion);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_patchVersion);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = BelmeRixWord.Create(data, ref index, out obj.m_buildNumber);
                    if (rtn == false)
                    {
                        break;
                    }

                    rtn = true;
                }
                catch (Exception)
                {
                    // Any exception from BelmeRixWord.Create is swallowed here and reported as
                    // false.
                    rtn = false;
                }
            } while (false);

            // obj is nulled so that a caller never sees a version with some parts set and others
            // null.
            if (rtn == false)
            {
                obj = null;
            }

            return rtn;
        }

        public override void GetBytes(out byte[] bytes)
        {
            // Five appends at the running offset c produce opcode, major, minor, patch, build,
            // matching the order Create reads. A null part throws NullReferenceException.
            int c = 0; bytes = new byte[0];
            { byte[] ba = null; m_commandOpCode.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_majorVersion.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_minorVersion.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_patchVersion.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

            { byte[] ba = null; m_buildNumber.GetBytes(out ba); ArrayResizeAndCopy(ba, 0, ref bytes, ref c, ba.Length); }

        }
    }

}
