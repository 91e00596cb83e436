/*
 * Converts a bonded-devices-list response between its object form and a byte stream. Create reads
 * a command opcode word, then reads peer address entries through the nested
 * BelmeRixBondedDeviceInfo.Create for as long as they parse. GetBytes writes the same parts back
 * in the same order. Both classes build an empty object with a private constructor and fill its
 * fields in place through out parameters. Whenever either Create reports false, it hands back a
 * null object.
 */
namespace RensaTor.Common.Base.Hardware
{
    using RensaTor.Common.Base.Datatypes;
    using System;
    using System.Collections.Generic;

    [BelmeRixDongleCmd("0695", "1.0", "1.1")]
    public class BelmeRixEvtGetBondedDevicesListRsp_V1_0 : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;

        private List<BelmeRixBondedDeviceInfo> m_bondedDevicesList;

        /// <summary>
        /// Stores the list reference as given, so a later change the caller makes to that list also
        /// shows up in GetBytes.
        /// </summary>
        public BelmeRixEvtGetBondedDevicesListRsp_V1_0(BelmeRixWord commandOpCode, List<BelmeRixBondedDeviceInfo> bondedDevicesList)
            : base("EVT_GET_BONDED_DEVICES_LIST_RESPONSE", "GAP")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_bondedDevicesList = bondedDevicesList;
        }

        private BelmeRixEvtGetBondedDevicesListRsp_V1_0()
            : base("EVT_GET_BONDED_DEVICES_LIST_RESPONSE", "GAP")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get
            {
                return this.m_commandOpCode;
            }
        }

        public IEnumerable<BelmeRixBondedDeviceInfo> BondedDevicesList
        {
            get
            {
                return this.m_bondedDevicesList;
            }
        }

        /// <summary>
        /// Reads from data starting at index and moves index past what was read. It is not rolled
        /// back on failure, so after a false result it points past the parts already consumed.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetBondedDevicesListRsp_V1_0 obj)
        {
            bool flag = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetBondedDevicesListRsp_V1_0();
                flag = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!flag)
                {
                    return flag;
                }
                BelmeRixBondedDeviceInfo belmeRixBondedDeviceInfo = null;
                obj.m_bondedDevicesList = new List<BelmeRixBondedDeviceInfo>();
                // The list has no count prefix, so entries are read until one fails to parse. For
                // example, if the opcode is followed by two whole addresses and nothing more, the
                // third attempt fails, the loop ends with two entries, and the result is still
                // true. Zero entries is also a success.
                do
                {
                    flag = BelmeRixBondedDeviceInfo.Create(data, ref index, out belmeRixBondedDeviceInfo);
                    if (belmeRixBondedDeviceInfo != null && flag)
                    {
                        obj.m_bondedDevicesList.Add(belmeRixBondedDeviceInfo);
                    }
                }
                while (belmeRixBondedDeviceInfo != null && flag);
                // Once the opcode has parsed, a failed entry only marks the end of the list and
                // does not make the whole result false.
                flag = true;
            }
            catch (Exception)
            {
                flag = false;
            }
            finally
            {
                // This also runs after the early return on a bad opcode, so a failed parse never
                // hands back a partly filled object.
                if (!flag)
                {
                    obj = null;
                }
            }
            return flag;
        }

        /// <summary>
        /// Writes the opcode, then each entry in list order, with no length or count field added.
        /// This is the layout Create reads back.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] src = null;
            this.m_commandOpCode.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            for (int i = 0; i < this.m_bondedDevicesList.Count; i++)
            {
                this.m_bondedDevicesList[i].GetBytes(out src);
                ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            }
        }

        /// <summary>
        /// One list entry holding a single peer address. It parses and writes itself with the same
        /// pattern as the outer response.
        /// </summary>
        public class BelmeRixBondedDeviceInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixBdAddr m_peerBDAddr;

            public BelmeRixBondedDeviceInfo(BelmeRixBdAddr peerBDAddr)
            {
                this.m_peerBDAddr = peerBDAddr;
            }

            private BelmeRixBondedDeviceInfo()
            {
            }

            public BelmeRixBdAddr PeerBDAddr
            {
                get
                {
                    return this.m_peerBDAddr;
                }
            }

            /// <summary>
            /// Fails when the address cannot be read at index, and the outer loop treats that as
            /// the end of the list. Exceptions are caught here, so the outer Create only ever sees
            /// them as a false result.
            /// </summary>
            public static bool Create(byte[] data, ref int index, out BelmeRixBondedDeviceInfo obj)
            {
                bool flag = false;
                obj = null;
                try
                {
                    obj = new BelmeRixBondedDeviceInfo();
                    flag = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
                    if (!flag)
                    {
                        return flag;
                    }
                    flag = true;
                }
                catch (Exception)
                {
                    flag = false;
                }
                finally
                {
                    if (!flag)
                    {
                        obj = null;
                    }
                }
                return flag;
            }

            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;
                bytes = new byte[0];
                byte[] src = null;
                this.m_peerBDAddr.GetBytes(out src);
                ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            }
        }
    }
}
