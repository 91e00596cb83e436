/*
 * Parses and rebuilds a response made of an opcode word followed by a run of resolving list items,
 * each holding two byte-data values and an address. The outer Create reads the opcode and then
 * calls the nested item Create again and again at the shared ref index until one read fails,
 * keeping every item that parsed. GetBytes writes the opcode and then each item's own GetBytes
 * output in list order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("069F", "1.2")]
    public class BelmeRixEvtGetResolvingListRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private List<BelmeRixResolvingListItemInfo> m_items;
    
        public BelmeRixEvtGetResolvingListRsp(BelmeRixWord commandOpCode, List<BelmeRixResolvingListItemInfo> items)
            : base("EVT_GET_RESOLVING_LIST_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_items = items;
        }
    
        private BelmeRixEvtGetResolvingListRsp()
            : base("EVT_GET_RESOLVING_LIST_RESPONSE", "GAP")
        {
        }
    
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
    
        /// <summary>
        /// Exposes the list as IEnumerable. After Create, it holds the parsed items in the order
        /// they were read.
        /// </summary>
        public IEnumerable<BelmeRixResolvingListItemInfo> Items
        {
            get { return m_items; }
        }
    
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetResolvingListRsp obj)
        {
            bool rv = false; obj = null; try 
            {
                rv = false; obj = new BelmeRixEvtGetResolvingListRsp();
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!rv) return rv;
        
                // The loop body always runs at least once. stop is checked only after each pass
                // and turns true when the item reader fails, since a failed item Create returns
                // false with tmpObj null. Only items that parsed are added. Example: data with two
                // whole items after the opcode gives two passes that add an item, then a third
                // that fails, leaving a list of two.
                BelmeRixResolvingListItemInfo tmpObj = null;
                obj.m_items = new List<BelmeRixResolvingListItemInfo>();
                for(bool stop = false; !stop; stop = (tmpObj == null || !rv))
                {
                    rv = BelmeRixResolvingListItemInfo.Create(data, ref index, out tmpObj);
                    if (tmpObj != null) { if (rv) obj.m_items.Add(tmpObj); }
                }
        
                // Success does not depend on the item reads, so an empty list still returns true.
                // index is not moved back after the reads made by the failed item.
                rv = true; return rv;
            } catch (System.Exception) 
            { 
                rv = false; return rv;
            } 
            finally 
            {  
                if (!rv) obj = null;
            } 
        }
    
        /// <summary>
        /// Single entry of the list. It uses the parameterless base constructor, so unlike the
        /// outer types it passes no name or category.
        /// </summary>
        public class BelmeRixResolvingListItemInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixData<byte> m_peerIrk;
            private BelmeRixData<byte> m_localIrk;
            private BelmeRixBdAddr m_peerIdAddr;
        
            public BelmeRixResolvingListItemInfo(BelmeRixData<byte> peerIrk, BelmeRixData<byte> localIrk, BelmeRixBdAddr peerIdAddr)
            {
                m_peerIrk = peerIrk;
                m_localIrk = localIrk;
                m_peerIdAddr = peerIdAddr;
            }
        
            private BelmeRixResolvingListItemInfo()
            {
            }
        
            public BelmeRixData<byte> PeerIrk
            {
                get { return m_peerIrk; }
            }
        
            public BelmeRixData<byte> LocalIrk
            {
                get { return m_localIrk; }
            }
        
            public BelmeRixBdAddr PeerIdAddr
            {
                get { return m_peerIdAddr; }
            }
        
            public static bool Create(byte[] data, ref int index, out BelmeRixResolvingListItemInfo obj)
            {
                bool rv = false; obj = null; try 
                {
                    rv = false; obj = new BelmeRixResolvingListItemInfo();
            
                    rv = BelmeRixData<byte>.Create(data, ref index, out obj.m_peerIrk);
                    if (!rv) return rv;
            
                    rv = BelmeRixData<byte>.Create(data, ref index, out obj.m_localIrk);
                    if (!rv) return rv;
            
                    rv = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerIdAddr);
                    if (!rv) return rv;
            
                    rv = true; return rv;
                } catch (System.Exception) 
                { 
                    rv = false; return rv;
                } 
                finally 
                {  
                    if (!rv) obj = null;
                } 
            }
        
        
            public override void GetBytes(out byte[] bytes)
            {
                int s=0; bytes = new byte[0]; byte[] buf = null;
                m_peerIrk.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
                m_localIrk.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
                m_peerIdAddr.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            }
        }
    
        public override void GetBytes(out byte[] bytes)
        {
            int s=0; bytes = new byte[0]; byte[] buf = null;
            m_commandOpCode.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            // Items are appended after the opcode in list order, which is the order Create added
            // them.
            for(int i=0; i<m_items.Count; i++) { m_items[i].GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length); }
        }
    }
}
