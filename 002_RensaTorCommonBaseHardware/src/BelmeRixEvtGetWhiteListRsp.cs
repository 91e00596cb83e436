/*
 * Represents a white-list response: an opcode word followed by a run of peer address entries with
 * no count in front of them. Create reads the opcode, then keeps parsing BelmeRixWhiteListInfo
 * entries from the same index until one fails, collecting the ones that succeed. GetBytes writes
 * the opcode and then each entry in list order. The nested BelmeRixWhiteListInfo wraps a single
 * address and follows the same Create and GetBytes pattern.
 */
using System;
using System.Collections.Generic;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0689", "1.0")]
    public class BelmeRixEvtGetWhiteListRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private List<BelmeRixWhiteListInfo> m_whiteList;

        public BelmeRixEvtGetWhiteListRsp(BelmeRixWord commandOpCode, List<BelmeRixWhiteListInfo> whiteList) : base("EVT_GET_WHITE_LIST_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_whiteList = whiteList;
        }

        private BelmeRixEvtGetWhiteListRsp() : base("EVT_GET_WHITE_LIST_RESPONSE", "GAP")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public IEnumerable<BelmeRixWhiteListInfo> WhiteList
        {
            get { return m_whiteList; }
        }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetWhiteListRsp obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetWhiteListRsp();
                // ReSharper disable PossiblyMistakenUseOfParamsMethod
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret)
                {
                    return ret;
                }
                // The list is attached to obj before the loop, so entries parsed before a failure
                // stay on the result.
                List<BelmeRixWhiteListInfo> list;
                BelmeRixWhiteListInfo whiteList = null;
                list = new List<BelmeRixWhiteListInfo>();
                obj.m_whiteList = list;
                // An entry failure ends the loop: that entry's Create returns false and a null
                // entry, so the null check breaks before Add. Example: with the opcode and two
                // addresses readable and a third read that fails, two entries are added and the
                // loop stops.
                do
                {
                    ret = BelmeRixWhiteListInfo.Create(data, ref index, out whiteList);
                    // ReSharper restore PossiblyMistakenUseOfParamsMethod
                    if (whiteList == null)
                    {
                        break;
                    }
                    if (ret)
                    {
                        list.Add(whiteList);
                    }
                } while (ret);
                // The response succeeds once the opcode is read, even with zero entries. Only an
                // opcode failure or an exception outside the entry parser returns false.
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
        /// Entries are written back-to-back after the opcode with nothing between them, matching
        /// the unframed run that Create consumes.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var index = 0;
            bytes = new byte[] {};
            byte[] lb;
            m_commandOpCode.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            for (var i = 0; i < m_whiteList.Count; i++)
            {
                m_whiteList[i].GetBytes(out lb);
                ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            }
        }
        
        /// <summary>
        /// Inherits from BelmeRixProtocolCmdBase, which supplies the ArrayResizeAndCopy used in
        /// GetBytes. Unlike the event classes, its constructors pass no name or group to the base.
        /// </summary>
        public class BelmeRixWhiteListInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixBdAddr m_peerBDAddr;
            
            public BelmeRixWhiteListInfo(BelmeRixBdAddr peerBDAddr)
            {
                m_peerBDAddr = peerBDAddr;
            }
            
            private BelmeRixWhiteListInfo()
            {
            }
            
            public BelmeRixBdAddr PeerBDAddr
            {
                get { return m_peerBDAddr; }
            }
            
            /// <summary>
            /// Returns false with a null obj when the address cannot be read, which is the signal
            /// the outer loop uses to stop collecting entries.
            /// </summary>
            public static bool Create(byte[] data, ref int index, out BelmeRixWhiteListInfo obj)
            {
                bool ret = false;
                obj = null;
                try
                {
                    obj = new BelmeRixWhiteListInfo();
                    ret = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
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
                m_peerBDAddr.GetBytes(out lb);
                ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            }
        }
    }
}
