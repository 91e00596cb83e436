/*
 * Parses and rebuilds a response made of an opcode word followed by two BelmeRixBdAddr values.
 * Create reads the three fields in that order from a byte array at a shared ref index and stops at
 * the first failed read. GetBytes writes them back in the same order through ArrayResizeAndCopy.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Response that pairs a peer identity address with a resolvable address. Both are parsed by
    /// BelmeRixBdAddr.Create.
    /// </summary>
    [BelmeRixDongleCmd("069E", "1.2")]
    public class BelmeRixEvtGetResolvableAddrRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixBdAddr m_peerIdAddr;
        private BelmeRixBdAddr m_resolvableAddr;
    
        public BelmeRixEvtGetResolvableAddrRsp(BelmeRixWord commandOpCode, BelmeRixBdAddr peerIdAddr, BelmeRixBdAddr resolvableAddr)
            : base("EVT_GET_RESOLVABLE_ADDRESS_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_peerIdAddr = peerIdAddr;
            m_resolvableAddr = resolvableAddr;
        }
    
        /// <summary>
        /// Only Create calls this constructor, and it assigns the three fields through out
        /// parameters afterwards.
        /// </summary>
        private BelmeRixEvtGetResolvableAddrRsp()
            : base("EVT_GET_RESOLVABLE_ADDRESS_RESPONSE", "GAP")
        {
        }
    
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
    
        public BelmeRixBdAddr PeerIdAddr
        {
            get { return m_peerIdAddr; }
        }
    
        public BelmeRixBdAddr ResolvableAddr
        {
            get { return m_resolvableAddr; }
        }
    
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetResolvableAddrRsp obj)
        {
            // On an early false return or any caught exception, the finally block sets the out
            // parameter obj to null, so callers never get a partly filled object alongside false.
            bool rv = false; obj = null; try 
            {
                rv = false; obj = new BelmeRixEvtGetResolvableAddrRsp();
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!rv) return rv;
        
                // Both addresses go through the same reader. Swapping these two reads would
                // exchange the two values without any error, so their order must match GetBytes.
                rv = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerIdAddr);
                if (!rv) return rv;
        
                rv = BelmeRixBdAddr.Create(data, ref index, out obj.m_resolvableAddr);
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
            m_commandOpCode.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_peerIdAddr.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_resolvableAddr.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
        }
    }
}
