/*
 * Represents a GAP response event holding the triggering command's opcode, the peer device handle
 * and the peer address, and converts it to and from bytes. Create parses the three fields in that
 * order, each starting where the previous one ended. GetBytes appends them in the same order.
 * Reading and writing therefore agree on a word, byte, address layout, the same layout as the peer
 * address response.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0683", "1.2")]
    public class BelmeRixEvtGetPeerDeviceHandleRsp : BelmeRixProtocolCmdBase
    {
        #region Private members
        /// <summary>
        /// Serialized first. It identifies the request this event answers.
        /// </summary>
        private BelmeRixWord m_commandOpCode;
        private BelmeRixByte m_deviceHandle;
        private BelmeRixBdAddr m_peerBDAddr;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandOpCode">Command that triggered this response<para>(BelmeRixWord)<p> <p>Command code<p></para></param>
        /// <param name="deviceHandle">Peer device handle<para>(BelmeRixByte)<p> <p>Peer device handle in the Stack<p></para></param>
        /// <param name="peerBDAddr">Peer BD address<para>(BelmeRixBdAddr)<p> <p>Peer device BD address<p></para></param>
        public BelmeRixEvtGetPeerDeviceHandleRsp(BelmeRixWord commandOpCode, BelmeRixByte deviceHandle, BelmeRixBdAddr peerBDAddr) : 
            base("EVT_GET_PEER_DEVICE_HANDLE_RESPONSE", "GAP")
        {
            // Stored as given, with no checks on any of the three values.
            m_commandOpCode = commandOpCode;
            m_deviceHandle = deviceHandle;
            m_peerBDAddr = peerBDAddr;
        }
		
		private BelmeRixEvtGetPeerDeviceHandleRsp() : 
            base("EVT_GET_PEER_DEVICE_HANDLE_RESPONSE", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixEvtGetPeerDeviceHandleRsp specific properties
        /// <summary>
        /// Command that triggered this response
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }
        /// <summary>
        /// Peer device handle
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

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixEvtGetPeerDeviceHandleRsp obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtGetPeerDeviceHandleRsp();
                // Reads the opcode at the caller's index. Each later field is read from where the
                // previous parser left index.
                success = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!success)
                    return success;
                success = BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle);
                if (!success)
                    return success;
                // The last field. If it fails, the method returns false after the opcode and
                // handle have already advanced index.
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
                // Runs on every exit path, so obj is null whenever the result is false.
                if (!success)
                    obj = null;
            }
            return success;
        }

        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            // Starts empty. The opcode, handle and address bytes follow one another, matching the
            // order Create reads them.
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
