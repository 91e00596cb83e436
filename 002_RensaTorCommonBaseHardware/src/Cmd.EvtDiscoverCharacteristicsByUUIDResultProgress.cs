/*
 * Converts an event payload between bytes and objects: a command opcode word, a connection handle
 * word, then a run of records, each holding a declaration handle, a properties byte and a value
 * handle. Create reads the two words, then calls the nested record parser again and again on the
 * shared index. It stops at the first record that fails and keeps the ones before it. GetBytes
 * writes the same parts back in the same order, with no record count. These records carry no UUID,
 * so each one ends at its value handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Event from Host Controller formed as a result of a discover characteristics by UUID command.
    /// Contains list of characteristics.
    /// 0x0604
    /// </summary>
    [BelmeRixDongleCmd("0604", "1.0")]
    public class BelmeRixEvtDiscoverCharacteristicsByUUIDResultProgress : BelmeRixProtocolCmdBase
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
        /// List of characteristics.
        /// </summary>
        private List<BelmeRixCharacteristicsInfo> m_characteristics = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandOpCode">Command opcode</param>
        /// <param name="connectionHandle">Connection handle</param>
        /// <param name="characteristics">List of characteristics</param>
        public BelmeRixEvtDiscoverCharacteristicsByUUIDResultProgress(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, List<BelmeRixCharacteristicsInfo> characteristics)
            : base("EVT_DISCOVER_CHARACTERISTICS_BY_UUID_RESULT_PROGRESS", "GATT")
        {
            // The caller's list is kept as the same object, so edits made to it later change what
            // Characteristics returns and what GetBytes writes.
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_characteristics = characteristics;
        }

        /// <summary>
        /// Private so that only Create builds an instance with unset fields and then fills them in
        /// from the bytes.
        /// </summary>
        private BelmeRixEvtDiscoverCharacteristicsByUUIDResultProgress()
            : base("EVT_DISCOVER_CHARACTERISTICS_BY_UUID_RESULT_PROGRESS", "GATT")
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
        /// List of characteristics.
        /// </summary>
        public IEnumerable<BelmeRixCharacteristicsInfo> Characteristics
        {
            get
            {
                // The getter hands out the stored list itself, not a copy.
                return m_characteristics;
            }
        }

        /// <summary>
        /// Parse byte array and creates a BelmeRixEvtDiscoverCharacteristicsByUUIDResultProgress object.
        /// </summary>
        /// <param name="data">Byte array to parse</param>
        /// <param name="index">Index into data of the inner command from Uart packet</param>
        /// <param name="obj">Object being returned</param>
        /// <returns>Success/failure</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverCharacteristicsByUUIDResultProgress obj)
        {
            // The finally block relies on ret: any path that leaves it false also clears obj.
            bool ret = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtDiscoverCharacteristicsByUUIDResultProgress();
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                // A failed word parse ends parsing at once, and finally turns the partly built
                // object into null.
                if (!ret) return ret;
                ret = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!ret) return ret;
                BelmeRixCharacteristicsInfo tempObj = null;
                obj.m_characteristics = new List<BelmeRixCharacteristicsInfo>();
                // Keeps reading records at the advancing index until the record parser reports
                // failure or yields no object.
                do
                {
                    ret = BelmeRixCharacteristicsInfo.Create(data, ref index, out tempObj);
                    // A record is added only when its parse succeeded, so a failed last attempt
                    // adds nothing.
                    if (tempObj != null && ret) obj.m_characteristics.Add(tempObj);
                }
                while (tempObj != null && ret);
                // Reaching here means both words parsed, so the event counts as successful however
                // many records were read, including none.
                ret = true;
            }
            catch (Exception)
            {
                // Exceptions thrown while parsing are swallowed and reported as false.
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
        /// Builds the output by appending each part in turn to an array that starts empty, with
        /// bytes and index passed by ref so the position carries forward.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] tempBytes = null;

            // The opcode and handle must come first, because Create reads those two words before
            // any record.
            m_commandOpCode.GetBytes(out tempBytes);
            ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

            m_connectionHandle.GetBytes(out tempBytes);
            ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

            // Records are appended back to back with no length or count, so the receiver finds the
            // end only when a record stops parsing.
            for (int i = 0; i < m_characteristics.Count; i++)
            {
                m_characteristics[i].GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
            }
        }

        /// <summary>
        /// Characteristic structure.
        /// </summary>
        public class BelmeRixCharacteristicsInfo : BelmeRixProtocolCmdBase
        {
            /// <summary>
            /// Each record is exactly these three fields, read and written in this order; there is
            /// no trailing variable-length field.
            /// </summary>
            private BelmeRixWord m_declarationHandle = null;
            private BelmeRixByte m_characteristicPropertiesFlag = null;
            private BelmeRixWord m_valueHandle = null;

            /// <summary>
            /// Characteristic information.
            /// </summary>
            /// <param name="declarationHandle">Declaration handle</param>
            /// <param name="characteristicPropertiesFlag">Characteristic properties flag</param>
            /// <param name="valueHandle">Value handle</param>
            public BelmeRixCharacteristicsInfo(BelmeRixWord declarationHandle, BelmeRixByte characteristicPropertiesFlag, BelmeRixWord valueHandle)
            {
                m_declarationHandle = declarationHandle;
                m_characteristicPropertiesFlag = characteristicPropertiesFlag;
                m_valueHandle = valueHandle;
            }

            /// <summary>
            /// Used by Create, which assigns each field through an out argument as it parses.
            /// </summary>
            private BelmeRixCharacteristicsInfo()
            {
            }

            public BelmeRixWord DeclarationHandle
            {
                get
                {
                    return m_declarationHandle;
                }
            }

            public BelmeRixByte CharacteristicPropertiesFlag
            {
                get
                {
                    return m_characteristicPropertiesFlag;
                }
            }

            public BelmeRixWord ValueHandle
            {
                get
                {
                    return m_valueHandle;
                }
            }

            /// <summary>
            /// Parse byte array and creates a characteristic object.
            /// </summary>
            /// <param name="data">Byte array to parse</param>
            /// <param name="index">Index into data of the inner command from Uart packet</param>
            /// <param name="obj">Object being returned</param>
            /// <returns>Success/failure</returns>
            public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverCharacteristicsByUUIDResultProgress.BelmeRixCharacteristicsInfo obj)
            {
                bool ret = false;
                obj = null;

                try
                {
                    // The record is created before its fields so the parsers can write into its
                    // private fields directly.
                    obj = new BelmeRixCharacteristicsInfo();
                    ret = BelmeRixWord.Create(data, ref index, out obj.m_declarationHandle);
                    if (!ret) return ret;
                    ret = BelmeRixByte.Create(data, ref index, out obj.m_characteristicPropertiesFlag);
                    if (!ret) return ret;
                    ret = BelmeRixWord.Create(data, ref index, out obj.m_valueHandle);
                    // A failure here, even after the first two fields parsed, makes the whole
                    // record fail, and the outer loop treats that as the end of the list.
                    if (!ret) return ret;
                    ret = true;
                }
                catch (Exception)
                {
                    ret = false;
                }
                finally
                {
                    // On any failure obj becomes null; the outer loop checks for that null to
                    // stop.
                    if (!ret)
                    {
                        obj = null;
                    }
                }

                return ret;
            }

            /// <summary>
            /// Serialises the three fields in the same order Create reads them, so the output can
            /// be parsed back into a record.
            /// </summary>
            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;
                bytes = new byte[0];
                byte[] tempBytes = null;

                m_declarationHandle.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

                m_characteristicPropertiesFlag.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

                m_valueHandle.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
            }
        }
    }
}
