/*
 * Represents a GAP response event that pairs the opcode of the command that triggered it with the
 * local device address, and converts it to and from bytes. Create reads the opcode word and then
 * the address. GetBytes writes them in that same order. A caller can check CommandOpCode to tell
 * which request this answers.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Unlike the command classes, no request timeout attribute is applied here.
    /// </summary>
    [BelmeRixDongleCmd("0681", "1.0")]
    public class BelmeRixEvtGetLocalBDAddrRsp : BelmeRixProtocolCmdBase
    {
        #region Private members
        /// <summary>
        /// Always the first field in the payload, both when read and when written.
        /// </summary>
        private BelmeRixWord m_commandOpCode;
        private BelmeRixBdAddr m_localBDAddr;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandOpCode">Command that triggered this response<para>(BelmeRixWord)<p> <p>Command that triggered this response<p></para></param>
        /// <param name="localBDAddr">Bluetooth Device (BD) address<para>(BelmeRixBdAddr)<p> <p>6-byte BD address in little-endian format<p></para></param>
        public BelmeRixEvtGetLocalBDAddrRsp(BelmeRixWord commandOpCode, BelmeRixBdAddr localBDAddr) : 
            base("EVT_GET_BLUETOOTH_DEVICE_ADDRESS_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_localBDAddr = localBDAddr;
        }
		
		private BelmeRixEvtGetLocalBDAddrRsp() : 
            base("EVT_GET_BLUETOOTH_DEVICE_ADDRESS_RESPONSE", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixEvtGetLocalBDAddrRsp specific properties
        /// <summary>
        /// Command that triggered this response
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        /// <summary>
        /// Bluetooth Device (BD) address
        /// </summary>
        public BelmeRixBdAddr LocalBDAddr
        {
            get { return m_localBDAddr; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixEvtGetLocalBDAddrRsp obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetLocalBDAddrRsp();
                // Read from the starting index. The address parse that follows begins wherever
                // this leaves index.
                success = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!success)
                    return success;
                // Runs only if the opcode parsed. If it fails, obj becomes null in the finally
                // block while index keeps any advance already made.
                success = BelmeRixBdAddr.Create(data, ref index, out obj.m_localBDAddr);
                if (!success)
                    return success;
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                    obj = null;
            }
            return success;
        }

        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            // Starts empty. The opcode bytes are appended first, then the address bytes, mirroring
            // the order in Create.
            bytes = new byte[0];
            byte[] tmpArr;

            m_commandOpCode.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
            m_localBDAddr.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
