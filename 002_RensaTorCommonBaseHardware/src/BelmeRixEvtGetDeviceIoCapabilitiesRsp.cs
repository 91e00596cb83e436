using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Dongle response with no request timeout attribute. It starts with the opcode of the command
    /// that triggered it, then the IO capability byte.
    /// </summary>
    [BelmeRixDongleCmd("0680", "1.0")]
    public class BelmeRixEvtGetDeviceIoCapabilitiesRsp : BelmeRixProtocolCmdBase
    {
        #region Private members
        private BelmeRixWord m_commandOpCode;
        private BelmeRixByte m_ioCapabilities;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandOpCode">Command op code that triggers the response<para>(BelmeRixWord)<p> <p>Command op code that triggers the response<p></para></param>
        /// <param name="ioCapabilities">Input Output Capabilities of the local device<para>(BelmeRixByte)<p> <p>Input Output value. The value is used to change the Pairing Method: <p> 0x00 - Display OnlyPassKeyEntryDeviceCapability = KeyboardOnly, <p> 0x01 - Display YesNoMITM FlagDevice Capability = DisplayYes/No, <p> 0x02 - Keyboard OnlyMITM FlagDevice Capability = KeyboardOnly, <p> 0x03 - NoInput NoOutputMITM FlagDevice Capability = NoInputNoOutput, <p> 0x04 - Display and KeyboardMITM FlagDevice Capability = DisplayYes/No, <p> 0x05 - No input, no output. The request has been added in the framework of the ECD#2941.  Related API: Cy_BLE_GAP_GetIOCapabilities().<p></para></param>
        public BelmeRixEvtGetDeviceIoCapabilitiesRsp(BelmeRixWord commandOpCode, BelmeRixByte ioCapabilities) : 
            base("EVT_GET_DEVICE_IO_CAPABILITIES_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_ioCapabilities = ioCapabilities;
        }
		
		/// <summary>
		/// Used by Create when decoding the response from bytes.
		/// </summary>
		private BelmeRixEvtGetDeviceIoCapabilitiesRsp() : 
            base("EVT_GET_DEVICE_IO_CAPABILITIES_RESPONSE", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixEvtGetDeviceIoCapabilitiesRsp specific properties
        /// <summary>
        /// Command op code that triggers the response
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        /// <summary>
        /// Input Output Capabilities of the local device
        /// </summary>
        public BelmeRixByte IoCapabilities
        {
            get { return m_ioCapabilities; }
        }
        #endregion

        /// <summary>
        /// Reads the opcode word and then the capability byte, moving index past each. A failed
        /// read stops parsing and obj is null.
        /// </summary>
        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixEvtGetDeviceIoCapabilitiesRsp obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetDeviceIoCapabilitiesRsp();
                success = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!success)
                    return success;
                success = BelmeRixByte.Create(data, ref index, out obj.m_ioCapabilities);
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

        /// <summary>
        /// Builds the same opcode-then-capability layout that Create parses, so the byte form
        /// round-trips.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            bytes = new byte[0];
            byte[] tmpArr;

            m_commandOpCode.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
            m_ioCapabilities.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
