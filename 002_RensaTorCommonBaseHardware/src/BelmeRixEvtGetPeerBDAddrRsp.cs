/*
 * Represents a GAP response event holding the triggering command's opcode, a one-byte device
 * handle and a peer address, and converts it to and from bytes. Create parses the three fields in
 * that order, each starting where the previous one ended. GetBytes appends them in the same order.
 * The layout is word, byte, address, identical to the peer device handle response, so only the
 * attribute code separates the two.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0682", "1.2")]
    public class BelmeRixEvtGetPeerBDAddrRsp : BelmeRixProtocolCmdBase
    {
        #region Private members
        /// <summary>
        /// Serialized first. It identifies the request this event answers.
        /// </summary>
        private BelmeRixWord m_commandOpCode;
        /// <summary>
        /// Sits between the opcode and the address in both reading and writing.
        /// </summary>
        private BelmeRixByte m_deviceHandle;
        private BelmeRixBdAddr m_peerBDAddr;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandOpCode">Command that triggered this response<para>(BelmeRixWord)<p> <p>Command that triggered this response<p></para></param>
        /// <param name="deviceHandle">Input device handle<para>(BelmeRixByte)<p> <p>Handle of an element in the devInfoList list<p></para></param>
        /// <param name="peerBDAddr">Peer BD address<para>(BelmeRixBdAddr)<p> <p>Device BD address<p></para></param>
        public BelmeRixEvtGetPeerBDAddrRsp(BelmeRixWord commandOpCode, BelmeRixByte deviceHandle, BelmeRixBdAddr peerBDAddr) : 
            base("EVT_GET_PEER_BLUETOOTH_DEVICE_ADDRESS_RESPONSE", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_deviceHandle = deviceHandle;
            m_peerBDAddr = peerBDAddr;
        }
		
		private BelmeRixEvtGetPeerBDAddrRsp() : 
            base("EVT_GET_PEER_BLUETOOTH_DEVICE_ADDRESS_RESPONSE", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixEvtGetPeerBDAddrRsp specific properties
        /// <summary>
        /// Command that triggered this response
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        /// <summary>
        /// Input device handle
        /// </summary>
        public BelmeRixByte DeviceHandle
        {
            get { return m_deviceHandle; }
        }
        /// <summary>
        /// Peer BD address
        /// </summary>
        public BelmeRixBdAddr PeerBDAddr
        {
            get { return m_peerBDAddr; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixEvtGetPeerBDAddrRsp obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetPeerBDAddrRsp();
                // Reads the opcode at the caller's index. Later fields depend on index having been
                // moved past it.
                success = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!success)
                    return success;
                // Reached only after the opcode succeeded. A failure here returns false with index
                // already past the opcode.
                success = BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle);
                if (!success)
                    return success;
                // The last field. Only when it also succeeds does success become true at the end
                // of the try block.
                success = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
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
                // Covers the early returns and the exception path, so a false result always comes
                // with a null obj.
                if (!success)
                    obj = null;
            }
            return success;
        }

        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            // Starts empty. The opcode, handle and address bytes are appended one after another,
            // so the output length is the sum of their serialized sizes.
            bytes = new byte[0];
            byte[] tmpArr;

            m_commandOpCode.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
            m_deviceHandle.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
            m_peerBDAddr.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
