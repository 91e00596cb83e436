/*
 * Carries the key material returned by a key-generation command: the answered opcode, three data
 * blocks (Ltk, MId, Irk), an identity address and a fourth data block (Csrk). Create reads the six
 * fields from data in that fixed order, each read advancing the shared index, and stops at the
 * first failure. GetBytes writes the same six fields back in the same order. Because the data
 * blocks sit between the other fields, where IdAddr and Csrk start depends on how many bytes each
 * BelmeRixData<byte> read consumes.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("068C", "1.0")]
    public class BelmeRixEvtGenerateKeysRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixData<byte> m_ltk;
        private BelmeRixData<byte> m_mId;
        private BelmeRixData<byte> m_irk;
        private BelmeRixBdAddr m_idAddr;
        private BelmeRixData<byte> m_csrk;

        public BelmeRixEvtGenerateKeysRsp(BelmeRixWord commandOpCode, BelmeRixData<byte> ltk, BelmeRixData<byte> mId, BelmeRixData<byte> irk, BelmeRixBdAddr idAddr, BelmeRixData<byte> csrk) : base("EVT_GENERATE_KEYS_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_ltk = ltk;
            m_mId = mId;
            m_irk = irk;
            m_idAddr = idAddr;
            m_csrk = csrk;
        }

        /// <summary>
        /// Private so that instances with unset fields exist only inside Create, which clears obj
        /// on any failure.
        /// </summary>
        private BelmeRixEvtGenerateKeysRsp() : base("EVT_GENERATE_KEYS_RESPONSE", "GAP")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public BelmeRixData<byte> Ltk
        {
            get { return m_ltk; }
        }

        public BelmeRixData<byte> MId
        {
            get { return m_mId; }
        }

        public BelmeRixData<byte> Irk
        {
            get { return m_irk; }
        }

        public BelmeRixBdAddr IdAddr
        {
            get { return m_idAddr; }
        }

        public BelmeRixData<byte> Csrk
        {
            get { return m_csrk; }
        }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGenerateKeysRsp obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGenerateKeysRsp();
                // Reads run in wire order with early returns. Each return still passes through
                // finally, so a failure at any of the six steps yields false and a null obj rather
                // than a partial key set.
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret)
                {
                    return ret;
                }
                // Ltk, MId and Irk share one parser, so only their position in this sequence tells
                // them apart.
                ret = BelmeRixData<byte>.Create(data, ref index, out obj.m_ltk);
                if (!ret)
                {
                    return ret;
                }
                ret = BelmeRixData<byte>.Create(data, ref index, out obj.m_mId);
                if (!ret)
                {
                    return ret;
                }
                ret = BelmeRixData<byte>.Create(data, ref index, out obj.m_irk);
                if (!ret)
                {
                    return ret;
                }
                ret = BelmeRixBdAddr.Create(data, ref index, out obj.m_idAddr);
                if (!ret)
                {
                    return ret;
                }
                ret = BelmeRixData<byte>.Create(data, ref index, out obj.m_csrk);
                if (!ret)
                {
                    return ret;
                }
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            finally
            {
                if (!ret)
                {
                    obj = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Field order here mirrors Create exactly. Swapping any two data blocks would still
        /// produce bytes, but those bytes would parse back into the wrong properties.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var index = 0;
            bytes = new byte[] {};
            byte[] lb;
            m_commandOpCode.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_ltk.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_mId.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_irk.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_idAddr.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_csrk.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
        }
    }
}
