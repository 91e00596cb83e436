/*
 * Holds three response and notification types, each made only of a fixed run of BelmeRixWord
 * fields: data length limits, an octet-to-time conversion and a per-connection data length change.
 * Each type pairs a static Create with a GetBytes override. Create reads its fields from a byte
 * array at a shared index passed by ref, and GetBytes writes the same fields back in the same
 * order. Create builds the object through a private constructor and writes straight into its
 * fields, so a field added on one side must be added on the other at the same position. On false,
 * Create hands back a null object, and the index is not reset here.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Response holding the suggested and supported data length limits. There are seven BelmeRixWord
    /// fields, and both Create and GetBytes handle them in declaration order.
    /// </summary>
    [BelmeRixDongleCmd("069B", "1.2")]
    public class BelmeRixEvtGetDataLengthRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        /// <summary>
        /// Reordering these declarations alone changes nothing on the wire. The order is set only
        /// by the statement order in Create and GetBytes.
        /// </summary>
        private BelmeRixWord m_suggestedMaxTxOctets;
        private BelmeRixWord m_suggestedMaxTxTime;
        private BelmeRixWord m_supportedMaxTxOctets;
        private BelmeRixWord m_supportedMaxTxTime;
        private BelmeRixWord m_supportedMaxRxOctets;
        private BelmeRixWord m_supportedMaxRxTime;
    
        public BelmeRixEvtGetDataLengthRsp(BelmeRixWord commandOpCode, BelmeRixWord suggestedMaxTxOctets, BelmeRixWord suggestedMaxTxTime, BelmeRixWord supportedMaxTxOctets, BelmeRixWord supportedMaxTxTime, BelmeRixWord supportedMaxRxOctets, BelmeRixWord supportedMaxRxTime)
            : base("EVT_GET_DATA_LENGTH_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_suggestedMaxTxOctets = suggestedMaxTxOctets;
            m_suggestedMaxTxTime = suggestedMaxTxTime;
            m_supportedMaxTxOctets = supportedMaxTxOctets;
            m_supportedMaxTxTime = supportedMaxTxTime;
            m_supportedMaxRxOctets = supportedMaxRxOctets;
            m_supportedMaxRxTime = supportedMaxRxTime;
        }
    
        /// <summary>
        /// Used only by Create, which fills the seven fields itself through out parameters after
        /// construction.
        /// </summary>
        private BelmeRixEvtGetDataLengthRsp()
            : base("EVT_GET_DATA_LENGTH_RESPONSE", "GAP")
        {
        }
    
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
    
        public BelmeRixWord SuggestedMaxTxOctets
        {
            get { return m_suggestedMaxTxOctets; }
        }
    
        public BelmeRixWord SuggestedMaxTxTime
        {
            get { return m_suggestedMaxTxTime; }
        }
    
        public BelmeRixWord SupportedMaxTxOctets
        {
            get { return m_supportedMaxTxOctets; }
        }
    
        public BelmeRixWord SupportedMaxTxTime
        {
            get { return m_supportedMaxTxTime; }
        }
    
        public BelmeRixWord SupportedMaxRxOctets
        {
            get { return m_supportedMaxRxOctets; }
        }
    
        public BelmeRixWord SupportedMaxRxTime
        {
            get { return m_supportedMaxRxTime; }
        }
    
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetDataLengthRsp obj)
        {
            // obj is an out parameter, so the null assigned in finally reaches the caller even
            // after one of the early returns. A false result therefore always comes with obj null.
            bool rv = false; obj = null; try 
            {
                rv = false; obj = new BelmeRixEvtGetDataLengthRsp();
        
                // Each field is read by BelmeRixWord.Create. Byte order and width are set there, not
                // here.
                rv = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                // If each word takes w bytes, a full parse moves index forward by 7w. A failure at
                // this first read returns at once and leaves the other six fields unread.
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_suggestedMaxTxOctets);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_suggestedMaxTxTime);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_supportedMaxTxOctets);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_supportedMaxTxTime);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_supportedMaxRxOctets);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_supportedMaxRxTime);
                if (!rv) return rv;
        
                rv = true; return rv;
            } catch (System.Exception) 
            { 
                // Any exception thrown while reading becomes a false return here instead of
                // reaching the caller, and the finally block then clears obj.
                rv = false; return rv;
            } 
            finally 
            {  
                if (!rv) obj = null;
            } 
        }
    
    
        public override void GetBytes(out byte[] bytes)
        {
            // bytes starts empty and s starts at zero, and each field is appended with
            // ArrayResizeAndCopy. The write order matches the read order in Create, and the two
            // methods must be kept in step.
            int s=0; bytes = new byte[0]; byte[] buf = null;
            m_commandOpCode.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_suggestedMaxTxOctets.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_suggestedMaxTxTime.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_supportedMaxTxOctets.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_supportedMaxTxTime.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_supportedMaxRxOctets.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_supportedMaxRxTime.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
        }
    }

    /// <summary>
    /// Response made of an opcode word followed by two further words, Octects then Time. Create
    /// reads these three and GetBytes writes these three, in that order.
    /// </summary>
    [BelmeRixDongleCmd("069C", "1.2")]
    public class BelmeRixEvtConvertOctetToTimeRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private BelmeRixWord m_octects;
        private BelmeRixWord m_time;
    
        public BelmeRixEvtConvertOctetToTimeRsp(BelmeRixWord commandOpCode, BelmeRixWord octects, BelmeRixWord time)
            : base("EVT_CONVERT_OCTET_TO_TIME_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_octects = octects;
            m_time = time;
        }
    
        /// <summary>
        /// Used only by Create, which assigns the three fields through out parameters once the
        /// object exists.
        /// </summary>
        private BelmeRixEvtConvertOctetToTimeRsp()
            : base("EVT_CONVERT_OCTET_TO_TIME_RESPONSE", "GAP")
        {
        }
    
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
    
        public BelmeRixWord Octects
        {
            get { return m_octects; }
        }
    
        public BelmeRixWord Time
        {
            get { return m_time; }
        }
    
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtConvertOctetToTimeRsp obj)
        {
            // Same pattern as the data length response: three word reads in order, stopping at the
            // first false. Any exception also yields false, and the finally block leaves obj null
            // in those cases.
            bool rv = false; obj = null; try 
            {
                rv = false; obj = new BelmeRixEvtConvertOctetToTimeRsp();
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_octects);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_time);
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
            // Appends the opcode, Octects and Time in the order Create reads them, starting from
            // an empty array and offset zero.
            int s=0; bytes = new byte[0]; byte[] buf = null;
            m_commandOpCode.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_octects.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_time.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
        }
    }

    /// <summary>
    /// Unlike the two responses above, this notification has no opcode field. Its first word is the
    /// connection handle, followed by four more words, and Create and GetBytes both use that order.
    /// </summary>
    [BelmeRixDongleCmd("069D", "1.2")]
    public class BelmeRixEvtDataLengthChangedNotification : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        private BelmeRixWord m_connectionMaxTxOctets;
        private BelmeRixWord m_connectionMaxTxTime;
        private BelmeRixWord m_connectionMaxRxOctets;
        private BelmeRixWord m_connectionMaxRxTime;
    
        public BelmeRixEvtDataLengthChangedNotification(BelmeRixWord connectionHandle, BelmeRixWord connectionMaxTxOctets, BelmeRixWord connectionMaxTxTime, BelmeRixWord connectionMaxRxOctets, BelmeRixWord connectionMaxRxTime)
            : base("EVT_DATA_LENGTH_CHANGED_NOTIFICATION", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_connectionMaxTxOctets = connectionMaxTxOctets;
            m_connectionMaxTxTime = connectionMaxTxTime;
            m_connectionMaxRxOctets = connectionMaxRxOctets;
            m_connectionMaxRxTime = connectionMaxRxTime;
        }
    
        /// <summary>
        /// Used only by Create, which fills the five fields through out parameters after
        /// construction.
        /// </summary>
        private BelmeRixEvtDataLengthChangedNotification()
            : base("EVT_DATA_LENGTH_CHANGED_NOTIFICATION", "GAP")
        {
        }
    
        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }
    
        public BelmeRixWord ConnectionMaxTxOctets
        {
            get { return m_connectionMaxTxOctets; }
        }
    
        public BelmeRixWord ConnectionMaxTxTime
        {
            get { return m_connectionMaxTxTime; }
        }
    
        public BelmeRixWord ConnectionMaxRxOctets
        {
            get { return m_connectionMaxRxOctets; }
        }
    
        public BelmeRixWord ConnectionMaxRxTime
        {
            get { return m_connectionMaxRxTime; }
        }
    
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtDataLengthChangedNotification obj)
        {
            // With w bytes per word, a full parse moves index forward by 5w, compared with 7w for
            // the data length response. The first failed read or any exception gives false and a
            // null obj.
            bool rv = false; obj = null; try 
            {
                rv = false; obj = new BelmeRixEvtDataLengthChangedNotification();
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_connectionMaxTxOctets);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_connectionMaxTxTime);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_connectionMaxRxOctets);
                if (!rv) return rv;
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_connectionMaxRxTime);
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
            // The connection handle goes first because this type has no opcode. The four words
            // follow in the same order Create reads them.
            int s=0; bytes = new byte[0]; byte[] buf = null;
            m_connectionHandle.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_connectionMaxTxOctets.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_connectionMaxTxTime.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_connectionMaxRxOctets.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_connectionMaxRxTime.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
        }
    }
}
