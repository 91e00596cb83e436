/*
 * Models a passkey display request event: an opcode word, a connection handle word and a
 * double-word display value. Create parses the three fields from data in that order, advancing the
 * shared index, and returns either a complete instance or null. GetBytes writes the same fields
 * back in the same order.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("068E", "1.0")]
    public class BelmeRixEvtPasskeyDisplayRequest : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;
        private BelmeRixDword m_displayData;

        public BelmeRixEvtPasskeyDisplayRequest(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle,
            BelmeRixDword displayData) : base("EVT_PASSKEY_DISPLAY_REQUEST", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_displayData = displayData;
        }

        /// <summary>
        /// Reserved for Create, which fills the fields through out arguments after construction.
        /// </summary>
        private BelmeRixEvtPasskeyDisplayRequest() : base("EVT_PASSKEY_DISPLAY_REQUEST", "GAP")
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

        public BelmeRixDword DisplayData
        {
            get { return m_displayData; }
        }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtPasskeyDisplayRequest obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtPasskeyDisplayRequest();
                // Each read starts where the previous one left index. A failed read returns early,
                // and the finally block then nulls obj, so no caller sees a request with only some
                // fields set.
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
                // DisplayData is a double word, so it is read by BelmeRixDword rather than by the
                // word parser used for the two fields before it.
                ret = BelmeRixDword.Create(data, ref index, out obj.m_displayData);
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
        /// Output order must stay opcode, then handle, then display data to match Create.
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
            m_displayData.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
        }
    }
}
