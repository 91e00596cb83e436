using System;
using System.Collections.Generic;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Event from Host Controller formed as a result of a discover all characteristic descriptors command.
    /// Contains list of characteristic descriptors.
    /// 0x0605
    /// </summary>
    [BelmeRixDongleCmd("0605", "1.0")]
    public class BelmeRixEvtDiscoverAllCharacteristicDescriptorsResultProgress : BelmeRixProtocolCmdBase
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
        /// List of characteristic descriptors.
        /// </summary>
        private List<BelmeRixCharacteristicDescriptorInfo> m_descriptors = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandOpCode">Command opcode</param>
        /// <param name="connectionHandle">Connection handle</param>
        /// <param name="descriptors">List of characteristic descriptors</param>
        public BelmeRixEvtDiscoverAllCharacteristicDescriptorsResultProgress(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, List<BelmeRixCharacteristicDescriptorInfo> descriptors)
            : base("EVT_DISCOVER_ALL_CHARACTERISTIC_DESCRIPTORS_RESULT_PROGRESS", "GATT")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_descriptors = descriptors;
        }

        private BelmeRixEvtDiscoverAllCharacteristicDescriptorsResultProgress()
            : base("EVT_DISCOVER_ALL_CHARACTERISTIC_DESCRIPTORS_RESULT_PROGRESS", "GATT")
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
        /// List of Characteristic Descriptors.
        /// </summary>
        public IEnumerable<BelmeRixCharacteristicDescriptorInfo> Descriptors
        {
            get
            {
                return m_descriptors;
            }
        }

        /// <summary>
        /// Parse byte array and creates a BelmeRixEvtDiscoverAllCharacteristicDescriptorsResultProgress object.
        /// </summary>
        /// <param name="data">Byte array to parse</param>
        /// <param name="index">Index into data of the inner command from Uart packet</param>
        /// <param name="obj">Object being returned</param>
        /// <returns>Success/failure</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverAllCharacteristicDescriptorsResultProgress obj)
        {
            bool ret = false;
            obj = null;

            try
            {
                // Fields start null and are filled in wire order by the Create calls below.
                obj = new BelmeRixEvtDiscoverAllCharacteristicDescriptorsResultProgress();
                // Read order must match GetBytes: opcode, connection handle, then descriptor
                // records.
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret) return ret;
                ret = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!ret) return ret;
                BelmeRixCharacteristicDescriptorInfo tempObj = null;
                obj.m_descriptors = new List<BelmeRixCharacteristicDescriptorInfo>();
                // Reads descriptor records until one fails to parse; the list length comes from
                // the data length, not from a count field.
                do
                {
                    ret = BelmeRixCharacteristicDescriptorInfo.Create(data, ref index, out tempObj);
                    // A record that fails partway is not added, though index may have advanced.
                    if (tempObj != null && ret) obj.m_descriptors.Add(tempObj);
                }
                while (tempObj != null && ret);

                // The loop always ends on a failure, so success is set here. An event with no
                // descriptors parses to an empty list.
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
        /// Packs the fields and descriptors back to back in parse order, with no count prefix.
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

            for (int i = 0; i < m_descriptors.Count; i++)
            {
                m_descriptors[i].GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
            }
        }

        /// <summary>
        /// Characteristic descriptor structure.
        /// </summary>
        public class BelmeRixCharacteristicDescriptorInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixWord m_declarationHandle = null;
            private BelmeRixUUID m_descriptorUUID = null;

            /// <summary>
            /// Characteristic descriptor information.
            /// </summary>
            /// <param name="declarationHandle">Declaration handle</param>
            /// <param name="descriptorUUID">Descriptor UUID</param>
            public BelmeRixCharacteristicDescriptorInfo(BelmeRixWord declarationHandle, BelmeRixUUID descriptorUUID)
            {
                m_declarationHandle = declarationHandle;
                m_descriptorUUID = descriptorUUID;
            }

            private BelmeRixCharacteristicDescriptorInfo()
            {
            }

            public BelmeRixWord DeclarationHandle
            {
                get
                {
                    return m_declarationHandle;
                }
            }

            public BelmeRixUUID DescriptorUUID
            {
                get
                {
                    return m_descriptorUUID;
                }
            }

            /// <summary>
            /// Parse byte array and creates a characteristic descriptor object.
            /// </summary>
            /// <param name="data">Byte array to parse</param>
            /// <param name="index">Index into data of the inner command from Uart packet</param>
            /// <param name="obj">Object being returned</param>
            /// <returns>Success/failure</returns>
            public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverAllCharacteristicDescriptorsResultProgress.BelmeRixCharacteristicDescriptorInfo obj)
            {
                bool ret = false;
                obj = null;

                try
                {
                    obj = new BelmeRixCharacteristicDescriptorInfo();
                    ret = BelmeRixWord.Create(data, ref index, out obj.m_declarationHandle);
                    if (!ret) return ret;
                    // The UUID ends the record, so the record's length depends on how much
                    // BelmeRixUUID.Create consumes.
                    ret = BelmeRixUUID.Create(data, ref index, out obj.m_descriptorUUID);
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

                m_declarationHandle.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

                m_descriptorUUID.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
            }
        }
    }
}
