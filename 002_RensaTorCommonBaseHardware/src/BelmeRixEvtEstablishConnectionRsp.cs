/*
 * Represents the response event that carries two words: the opcode of the command it answers and a
 * connection handle. Create reads the two words from data starting at index and advances index
 * past them. GetBytes writes them back in the same order, so its output has the layout Create
 * expects.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("068F", "1.0")]
    public class BelmeRixEvtEstablishConnectionRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;

        public BelmeRixEvtEstablishConnectionRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle) : base("EVT_ESTABLISH_CONNECTION_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
        }

        /// <summary>
        /// Parameterless so Create can build an empty instance and fill both fields through out
        /// arguments.
        /// </summary>
        private BelmeRixEvtEstablishConnectionRsp() : base("EVT_ESTABLISH_CONNECTION_RESPONSE", "GAP")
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

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtEstablishConnectionRsp obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtEstablishConnectionRsp();
                // On any failed read or exception the finally block clears obj, so callers get
                // either a complete response or null. Index is not rewound, so it may already sit
                // past the opcode.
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
