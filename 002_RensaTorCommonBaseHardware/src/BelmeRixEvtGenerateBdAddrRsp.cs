/*
 * Models the response event that reports a generated device address, preceded by the opcode word
 * of the command it answers. Create parses the opcode and then the address from data at index, and
 * GetBytes writes them back in that order. The fixed field order is what keeps the two methods
 * symmetric.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("068B", "1.0")]
    public class BelmeRixEvtGenerateBdAddrRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixBdAddr m_generatedBdAddr;

        public BelmeRixEvtGenerateBdAddrRsp(BelmeRixWord commandOpCode, BelmeRixBdAddr generatedBdAddr) : base("EVT_GENERATE_BD_ADDR_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_generatedBdAddr = generatedBdAddr;
        }

        /// <summary>
        /// Left for Create only, which fills the fields after construction.
        /// </summary>
        private BelmeRixEvtGenerateBdAddrRsp() : base("EVT_GENERATE_BD_ADDR_RESPONSE", "GAP")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public BelmeRixBdAddr GeneratedBdAddr
        {
            get { return m_generatedBdAddr; }
        }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGenerateBdAddrRsp obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGenerateBdAddrRsp();
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret)
                {
                    return ret;
                }
                // The address is read only when the opcode read succeeds. A failure here still
                // reaches the finally block, which discards the partly filled instance and returns
                // false.
                ret = BelmeRixBdAddr.Create(data, ref index, out obj.m_generatedBdAddr);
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
        /// Keep this order matched to Create if a field is added.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var index = 0;
            bytes = new byte[] {};
            byte[] lb;
            m_commandOpCode.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_generatedBdAddr.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
        }
    }
}
