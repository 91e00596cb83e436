/*
 * Parses and rebuilds one response made of an opcode word, a connection handle word and a
 * byte-data channel map. Create reads the three fields in that order from a byte array, moving a
 * shared index passed by ref. GetBytes writes the fields back in the same order, so a change to
 * the layout has to be made in both methods.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("069A", "1.2")]
    public class BelmeRixEvtGetHostChannelMapRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_connectionHandle;
        private BelmeRixData<byte> m_channelMap;
    
        public BelmeRixEvtGetHostChannelMapRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixData<byte> channelMap)
            : base("EVT_GET_HOST_CHANNEL_MAP_RESPONSE", "General")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_channelMap = channelMap;
        }
    
        /// <summary>
        /// Only Create calls this constructor. The fields keep their defaults until Create fills
        /// them through out parameters.
        /// </summary>
        private BelmeRixEvtGetHostChannelMapRsp()
            : base("EVT_GET_HOST_CHANNEL_MAP_RESPONSE", "General")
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
    
        public BelmeRixData<byte> ChannelMap
        {
            get { return m_channelMap; }
        }
    
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetHostChannelMapRsp obj)
        {
            // Any exception from a field reader becomes a false return. The finally block runs
            // after that and after each early return, and nulls the out parameter obj, so a false
            // result always comes with a null obj.
            bool rv = false; obj = null; try 
            {
                rv = false; obj = new BelmeRixEvtGetHostChannelMapRsp();
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!rv) return rv;
        
                // The channel map is read last, so its length comes only from
                // BelmeRixData<byte>.Create.
                rv = BelmeRixData<byte>.Create(data, ref index, out obj.m_channelMap);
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
            // bytes starts empty and s starts at zero. Both go by ref into ArrayResizeAndCopy for
            // each field in turn, in the same order Create reads them.
            int s=0; bytes = new byte[0]; byte[] buf = null;
            m_commandOpCode.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_connectionHandle.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_channelMap.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
        }
    }
}
