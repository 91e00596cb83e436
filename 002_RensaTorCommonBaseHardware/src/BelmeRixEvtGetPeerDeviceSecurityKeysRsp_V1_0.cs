/*
 * Converts a peer-device security-keys response between its object form and bytes. Create reads
 * seven fields in a fixed order: the opcode and connection handle words, the ltk, mId and irk data
 * blocks, the idAddr address, and the csrk data block. GetBytes writes them back in that same
 * order. Only this order tells the fields apart in the stream, so a change to one method has to be
 * matched in the other.
 */
namespace RensaTor.Common.Base.Hardware
{
    using RensaTor.Common.Base.Datatypes;
    using System;

    [BelmeRixDongleCmd("0697", "1.0", "1.1")]
    public class BelmeRixEvtGetPeerDeviceSecurityKeysRsp_V1_0 : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;

        private BelmeRixWord m_connectionHandle;

        private BelmeRixData<byte> m_ltk;

        private BelmeRixData<byte> m_mId;

        private BelmeRixData<byte> m_irk;

        private BelmeRixBdAddr m_idAddr;

        private BelmeRixData<byte> m_csrk;

        /// <summary>
        /// Every argument must be non-null for GetBytes to work, because it calls GetBytes on each
        /// field in turn.
        /// </summary>
        public BelmeRixEvtGetPeerDeviceSecurityKeysRsp_V1_0(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixData<byte> ltk, BelmeRixData<byte> mId, BelmeRixData<byte> irk, BelmeRixBdAddr idAddr, BelmeRixData<byte> csrk)
            : base("EVT_GET_PEER_DEVICE_SECURITY_KEYS_RESPONSE", "GAP")
        {
            this.m_commandOpCode = commandOpCode;
            this.m_connectionHandle = connectionHandle;
            this.m_ltk = ltk;
            this.m_mId = mId;
            this.m_irk = irk;
            this.m_idAddr = idAddr;
            this.m_csrk = csrk;
        }

        /// <summary>
        /// Lets Create build an empty object and then fill each field through out parameters.
        /// </summary>
        private BelmeRixEvtGetPeerDeviceSecurityKeysRsp_V1_0()
            : base("EVT_GET_PEER_DEVICE_SECURITY_KEYS_RESPONSE", "GAP")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get
            {
                return this.m_commandOpCode;
            }
        }

        public BelmeRixWord ConnectionHandle
        {
            get
            {
                return this.m_connectionHandle;
            }
        }

        public BelmeRixData<byte> Ltk
        {
            get
            {
                return this.m_ltk;
            }
        }

        public BelmeRixData<byte> MId
        {
            get
            {
                return this.m_mId;
            }
        }

        public BelmeRixData<byte> Irk
        {
            get
            {
                return this.m_irk;
            }
        }

        public BelmeRixBdAddr IdAddr
        {
            get
            {
                return this.m_idAddr;
            }
        }

        public BelmeRixData<byte> Csrk
        {
            get
            {
                return this.m_csrk;
            }
        }

        /// <summary>
        /// Each field parser reads at index and moves it on, and parsing stops at the first field
        /// that fails. For example, if data ends after the two words, the ltk read fails and false
        /// is returned. Index is left past the two words, because it is never restored here.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetPeerDeviceSecurityKeysRsp_V1_0 obj)
        {
            bool flag = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetPeerDeviceSecurityKeysRsp_V1_0();
                flag = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!flag)
                {
                    // These early returns still pass through the finally block, which clears obj,
                    // so a false result always comes with a null object.
                    return flag;
                }
                flag = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!flag)
                {
                    return flag;
                }
                flag = BelmeRixData<byte>.Create(data, ref index, out obj.m_ltk);
                if (!flag)
                {
                    return flag;
                }
                flag = BelmeRixData<byte>.Create(data, ref index, out obj.m_mId);
                if (!flag)
                {
                    return flag;
                }
                flag = BelmeRixData<byte>.Create(data, ref index, out obj.m_irk);
                if (!flag)
                {
                    return flag;
                }
                flag = BelmeRixBdAddr.Create(data, ref index, out obj.m_idAddr);
                if (!flag)
                {
                    return flag;
                }
                flag = BelmeRixData<byte>.Create(data, ref index, out obj.m_csrk);
                if (!flag)
                {
                    return flag;
                }
                flag = true;
            }
            catch (Exception)
            {
                // An exception from any field parser reaches the caller as a false result with a
                // null obj, never as an exception.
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

        /// <summary>
        /// Adds no separators or lengths of its own. The output is just the seven fields' bytes
        /// back to back, in the order Create reads them.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] src = null;
            this.m_commandOpCode.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            this.m_connectionHandle.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            this.m_ltk.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            this.m_mId.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            this.m_irk.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            this.m_idAddr.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
            this.m_csrk.GetBytes(out src);
            ArrayResizeAndCopy(src, 0, ref bytes, ref index, src.Length);
        }
    }
}
