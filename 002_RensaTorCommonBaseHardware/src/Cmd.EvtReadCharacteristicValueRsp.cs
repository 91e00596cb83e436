using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Event from Host Controller formed as a response to a read characteristic value command.
    /// Contains attribute value of the requested characteristic.
    /// 0x0606
    /// </summary>
    [BelmeRixDongleCmd("0606", "1.0")]
    public class BelmeRixEvtReadCharacteristicValueRsp : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Command opcode for Event.
        /// </summary>
        private BelmeRixWord m_commandOpCode = null;

        /// <summary>
        /// Connection handle for Peer.
        /// </summary>
        private BelmeRixWord m_connectionHandle = null;

        /// <summary>
        /// Attribute Value of requested characteristic.
        /// </summary>
        private BelmeRixData<ushort> m_value = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandOpCode">Command opcode</param>
        /// <param name="connectionHandle">Connection handle</param>
        /// <param name="value">Attribute Value of requested characteristic</param>
        public BelmeRixEvtReadCharacteristicValueRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixData<ushort> value)
            : base("EVT_READ_CHARACTERISTIC_VALUE_RESPONSE", "GATT")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_value = value;
        }

        private BelmeRixEvtReadCharacteristicValueRsp()
            : base("EVT_READ_CHARACTERISTIC_VALUE_RESPONSE", "GATT")
        {
        }

        /// <summary>
        /// Command opcode.
        /// </summary>
        public BelmeRixWord CommandOpCode
        {
            get
            {
                return m_commandOpCode;
            }
        }

        /// <summary>
        /// Connection handle for Peer.
        /// </summary>
        public BelmeRixWord ConnectionHandle
        {
            get
            {
                return m_connectionHandle;
            }
        }

        /// <summary>
        /// Attribute Value of requested characteristic.
        /// </summary>
        public BelmeRixData<ushort> Value
        {
            get
            {
                return m_value;
            }
        }

        /// <summary>
        /// Parse byte array and creates a BelmeRixEvtReadCharacteristicValueRsp object.
        /// </summary>
        /// <param name="data">Byte array to parse</param>
        /// <param name="index">Index into data of the inner command from Uart packet</param>
        /// <param name="obj">Object being returned</param>
        /// <returns>Success/failure</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtReadCharacteristicValueRsp obj)
        {
            bool ret = false;
            obj = null;

            try
            {
                // Fields start null and are filled in wire order by the Create calls below.
                obj = new BelmeRixEvtReadCharacteristicValueRsp();
                // Read order must match GetBytes: opcode, connection handle, value.
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret) return ret;
                ret = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!ret) return ret;
                // The value is read as one BelmeRixData<ushort>, so the whole value lives in that one
                // field rather than in a list of records.
                ret = BelmeRixData<ushort>.Create(data, ref index, out obj.m_value);
                if (!ret) return ret;
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            finally
            {
                if (!ret)
                {
                    obj = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// Concatenates opcode, handle and value in the same order Create reads them.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] tempBytes = null;

            m_commandOpCode.GetBytes(out tempBytes);
            ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

            m_connectionHandle.GetBytes(out tempBytes);
            ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

            m_value.GetBytes(out tempBytes);
            ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
        }
    }
}
