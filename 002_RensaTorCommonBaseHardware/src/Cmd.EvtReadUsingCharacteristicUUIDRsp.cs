using System;
using System.Collections.Generic;
using System.Text;
using RensaTor.Common.Base.Datatypes;
using System.Linq;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Event from Host Controller formed as a response to a read using characteristic UUID command.
    /// Contains list of attribute Values of the characteristic, with given UUID, in the service.
    /// 0x0607
    /// </summary>
    [BelmeRixDongleCmd("0607", "1.0")]
    public class BelmeRixEvtReadUsingCharacteristicUUIDRsp : BelmeRixProtocolCmdBase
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
        /// Characteristics and their values.
        /// </summary>
        private List<BelmeRixCharacteristicValueInfo> m_values = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandOpCode">Command opcode</param>
        /// <param name="connectionHandle">Connection handle</param>
        /// <param name="values">Characteristics and their values</param>
        public BelmeRixEvtReadUsingCharacteristicUUIDRsp(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, List<BelmeRixCharacteristicValueInfo> values)
            : base("EVT_READ_USING_CHARACTERISTIC_UUID_RESPONSE", "GATT")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_values = values;
        }

        private BelmeRixEvtReadUsingCharacteristicUUIDRsp()
            : base("EVT_READ_USING_CHARACTERISTIC_UUID_RESPONSE", "GATT")
        {
        }

        /// <summary>
        /// Command opcode for Event.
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
        /// Characteristics and their values.
        /// </summary>
        public IEnumerable<BelmeRixCharacteristicValueInfo> Values
        {
            get
            {
                return m_values;
            }
        }

        /// <summary>
        /// Parse byte array and creates a BelmeRixEvtReadUsingCharacteristicUUIDRsp object.
        /// </summary>
        /// <param name="data">Byte array to parse</param>
        /// <param name="index">Index into data of the inner command from Uart packet</param>
        /// <param name="obj">Object being returned</param>
        /// <returns>Success/failure</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtReadUsingCharacteristicUUIDRsp obj)
        {
            bool ret = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtReadUsingCharacteristicUUIDRsp();
                // Read order must match GetBytes: opcode, connection handle, then handle/value
                // records.
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret) return ret;
                ret = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!ret) return ret;

                BelmeRixCharacteristicValueInfo tempObj = null;
                obj.m_values = new List<BelmeRixCharacteristicValueInfo>();
                // Reads handle/value records until one fails to parse; no count field is read, so
                // the data length decides the list size.
                do
                {
                    ret = BelmeRixCharacteristicValueInfo.Create(data, ref index, out tempObj);
                    // Only complete records are added. A failed record may still have advanced
                    // index.
                    if (tempObj != null && ret) obj.m_values.Add(tempObj);
                }
                while (tempObj != null && ret);
                // The loop always ends on a failed record, so success is forced here. A response
                // with no records gives an empty list.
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
        /// Writes the records back to back after the header, with no count, matching the parse
        /// loop.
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

            for (int i = 0; i < m_values.Count; i++)
            {
                m_values[i].GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
            }
        }


        /// <summary>
        /// Characteristic value structure.
        /// </summary>
        public class BelmeRixCharacteristicValueInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixWord m_attributeHandle = null;
            private BelmeRixData<ushort> m_characteristicValue = null;

            /// <summary>
            /// Characteristic Value information.
            /// </summary>
            /// <param name="attributeHandle">Attribute handle</param>
            /// <param name="characteristicValue">Characteristic value</param>
            public BelmeRixCharacteristicValueInfo(BelmeRixWord attributeHandle, BelmeRixData<ushort> characteristicValue)
            {
                m_attributeHandle = attributeHandle;
                m_characteristicValue = characteristicValue;
            }

            private BelmeRixCharacteristicValueInfo()
            {
            }

            public BelmeRixWord AttributeHandle
            {
                get
                {
                    return m_attributeHandle;
                }
            }

            public BelmeRixData<ushort> CharacteristicValue
            {
                get
                {
                    return m_characteristicValue;
                }
            }

            /// <summary>
            /// Parse byte array and creates a characteristic value object.
            /// </summary>
            /// <param name="data">Byte array to parse</param>
            /// <param name="index">Index into data of the inner command from Uart packet</param>
            /// <param name="obj">Object being returned</param>
            /// <returns>Success/failure</returns>
            public static bool Create(byte[] data, ref int index, out BelmeRixEvtReadUsingCharacteristicUUIDRsp.BelmeRixCharacteristicValueInfo obj)
            {
                bool ret = false;
                obj = null;

                try
                {
                    obj = new BelmeRixCharacteristicValueInfo();
                    ret = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                    if (!ret) return ret;
                    // The value's byte count is whatever BelmeRixData<ushort>.Create consumes, and
                    // the next record begins right after it.
                    ret = BelmeRixData<ushort>.Create(data, ref index, out obj.m_characteristicValue);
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

            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;
                bytes = new byte[0];
                byte[] tempBytes = null;

                m_attributeHandle.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

                m_characteristicValue.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
            }
        }
    }
}
