/*
 * Parses and rebuilds a response of seven fields: an opcode word, a key-flags byte, three
 * byte-data values, an address and a final byte-data value. Create reads them in that order from a
 * byte array at a shared ref index and stops at the first failed read. GetBytes appends them back
 * in the same order. On false, Create returns a null object, and the index is not reset.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0699", "1.2")]
    public class BelmeRixEvtGetLocalDeviceSecurityKeysRsp : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        /// <summary>
        /// This is the one field here read by BelmeRixByte.Create rather than by the word reader,
        /// so its width follows that reader.
        /// </summary>
        private BelmeRixByte m_keyFlags;
        private BelmeRixData<byte> m_ltk;
        private BelmeRixData<byte> m_mId;
        private BelmeRixData<byte> m_irk;
        private BelmeRixBdAddr m_idAddr;
        private BelmeRixData<byte> m_csrk;
    
        public BelmeRixEvtGetLocalDeviceSecurityKeysRsp(BelmeRixWord commandOpCode, BelmeRixByte keyFlags, BelmeRixData<byte> ltk, BelmeRixData<byte> mId, BelmeRixData<byte> irk, BelmeRixBdAddr idAddr, BelmeRixData<byte> csrk)
            : base("EVT_GET_LOCAL_DEVICE_SECURITY_KEYS_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_keyFlags = keyFlags;
            m_ltk = ltk;
            m_mId = mId;
            m_irk = irk;
            m_idAddr = idAddr;
            m_csrk = csrk;
        }
    
        /// <summary>
        /// Only Create calls this constructor, and it fills the seven fields through out parameters
        /// afterwards.
        /// </summary>
        private BelmeRixEvtGetLocalDeviceSecurityKeysRsp()
            : base("EVT_GET_LOCAL_DEVICE_SECURITY_KEYS_RESPONSE", "GAP")
        {
        }
    
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
    
        public BelmeRixByte KeyFlags
        {
            get { return m_keyFlags; }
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
    
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetLocalDeviceSecurityKeysRsp obj)
        {
            // Any exception from a reader becomes false. The finally block also runs after each
            // early return and nulls obj whenever the result is false.
            bool rv = false; obj = null; try 
            {
                rv = false; obj = new BelmeRixEvtGetLocalDeviceSecurityKeysRsp();
        
                rv = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!rv) return rv;
        
                rv = BelmeRixByte.Create(data, ref index, out obj.m_keyFlags);
                if (!rv) return rv;
        
                // How many bytes each key takes is decided by BelmeRixData<byte>.Create. Nothing here
                // checks or limits the length.
                rv = BelmeRixData<byte>.Create(data, ref index, out obj.m_ltk);
                if (!rv) return rv;
        
                rv = BelmeRixData<byte>.Create(data, ref index, out obj.m_mId);
                if (!rv) return rv;
        
                rv = BelmeRixData<byte>.Create(data, ref index, out obj.m_irk);
                if (!rv) return rv;
        
                // The address sits between the third and fourth byte-data values. Its reader must
                // run at this point, or every later field is read from the wrong offset.
                rv = BelmeRixBdAddr.Create(data, ref index, out obj.m_idAddr);
                if (!rv) return rv;
        
                rv = BelmeRixData<byte>.Create(data, ref index, out obj.m_csrk);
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
            // The write order mirrors the read order in Create field for field: the flags byte
            // comes right after the opcode, and the address sits between m_irk and m_csrk.
            int s=0; bytes = new byte[0]; byte[] buf = null;
            m_commandOpCode.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_keyFlags.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_ltk.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_mId.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_irk.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_idAddr.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
            m_csrk.GetBytes(out buf); ArrayResizeAndCopy(buf, 0, ref bytes, ref s, buf.Length);
        }
    }
}
