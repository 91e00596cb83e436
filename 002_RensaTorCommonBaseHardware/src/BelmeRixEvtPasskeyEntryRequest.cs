/*
 * Represents a passkey entry request event holding an opcode word and a connection handle word.
 * Create reads both words from data at index into a new instance, advancing index, and GetBytes
 * writes them back in the same order.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("068D", "1.0")]
    public class BelmeRixEvtPasskeyEntryRequest : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;

        public BelmeRixEvtPasskeyEntryRequest(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle) : base("EVT_PASSKEY_ENTRY_REQUEST", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
        }

        /// <summary>
        /// Lets Create construct an empty request and fill it field by field through out arguments.
        /// </summary>
        private BelmeRixEvtPasskeyEntryRequest() : base("EVT_PASSKEY_ENTRY_REQUEST", "GAP")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtPasskeyEntryRequest obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtPasskeyEntryRequest();
                // Any failed read or thrown exception ends with ret false, and the finally block
                // then clears obj. Index is left wherever the reads stopped, so a caller that
                // wants to retry must keep its own copy.
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret)
                {
                    return ret;
                }
                ret = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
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
        /// Serializes in the order Create parses, so this output can be read back by Create into
        /// the same two fields.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var index = 0;
            bytes = new byte[] {};
            byte[] lb;
            m_commandOpCode.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            m_connectionHandle.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
        }
    }
}
