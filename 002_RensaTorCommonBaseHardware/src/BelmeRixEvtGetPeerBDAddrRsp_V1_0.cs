using System;
using System.Text;
using System.IO;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// This class implements the protocol command/event definitions that are recognized
    ///   by the RensaTor BlueTooth Low Energy dongle.
    /// This class maps to event: EVT_GET_PEER_BLUETOOTH_DEVICE_ADDRESS_RESPONSE
    /// </summary>
    [BelmeRixDongleCmd("0682", "1.0", "1.1")]
    public class BelmeRixEvtGetPeerBDAddrRsp_V1_0 : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BelmeRixEvtGetPeerBDAddrRsp_V1_0(Datatypes.BelmeRixWord commandOpCode, Datatypes.BelmeRixWord connectionHandle, RensaTor.Common.Base.Datatypes.BelmeRixBdAddr peerBDAddr)
            : base("EVT_GET_PEER_BLUETOOTH_DEVICE_ADDRESS_RESPONSE", "GAP")
        {
            // Fields are stored as given. The layout is opcode, handle, then address.
            this.m_commandOpCode = commandOpCode;
            this.m_connectionHandle = connectionHandle;
            this.m_peerBDAddr = peerBDAddr;
        }

        /// <summary>
        /// For internal use only. Do not use.
        /// </summary>
        private BelmeRixEvtGetPeerBDAddrRsp_V1_0()
            : base("EVT_GET_PEER_BLUETOOTH_DEVICE_ADDRESS_RESPONSE", "GAP")
        {

        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixWord CommandOpCode
        {
          get
          {
            return this.m_commandOpCode;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixWord ConnectionHandle
        {
          get
          {
            return this.m_connectionHandle;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public RensaTor.Common.Base.Datatypes.BelmeRixBdAddr PeerBDAddr
        {
          get
          {
            return this.m_peerBDAddr;
          }
        }

        /// <summary>
        /// Factory method to create class instance from bytes.
        /// </summary>
        /// <param name="data">byte stream</param>
        /// <param name="index">Pointer/index into byte stream. Will be updated after creation.</param>
        /// <param name="obj">The new class object, or 'null' on failure.</param>
        /// <returns>Success/Fail value</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetPeerBDAddrRsp_V1_0 obj)
        {
            bool success = false;

            obj = null;

            try
            {
                // The object is built empty first so that each field Create can write into it
                // through out.
                obj = new BelmeRixEvtGetPeerBDAddrRsp_V1_0();

                // The opcode comes first in the payload. Each read moves index forward, so the
                // order here fixes the wire layout.
                success = Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!success)
                {
                    return success;
                }
                // The connection handle is read from the position just after the opcode.
                success = Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                {
                    return success;
                }
                // The address is read last. Its size depends on how BelmeRixBdAddr reads the stream.
                success = RensaTor.Common.Base.Datatypes.BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
                if (!success)
                {
                    // On early return, finally nulls obj, so a caller never sees a partial object.
                    return success;
                }

                success = true;
            }
            catch (Exception)
            {
                // Exceptions during reading become a false result with a null obj.
                success = false;
            }
            finally
            {
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }

        /// <summary>
        /// Returns byte stream for this object
        /// </summary>
        /// <param name="bytes">Byte stream</param>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];


            byte[] fieldBytes = null;

            // Write order must stay opcode, handle, address to match Create.
            m_commandOpCode.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_connectionHandle.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_peerBDAddr.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);
        }

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixWord m_commandOpCode;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixWord m_connectionHandle;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private RensaTor.Common.Base.Datatypes.BelmeRixBdAddr m_peerBDAddr;

    }

}
