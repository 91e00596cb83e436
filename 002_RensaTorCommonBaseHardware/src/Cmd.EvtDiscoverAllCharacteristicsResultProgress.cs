/*
 * Converts an event payload between bytes and objects: a command opcode word, a connection handle
 * word, then characteristic records packed back to back with no count. Create reads the two words
 * from a shared index that each field parser moves forward. It then keeps calling the nested
 * record parser until one fails, and keeps every record read before that. GetBytes rebuilds the
 * payload in the same field order by appending each part's bytes, and each nested record writes
 * its declaration handle, properties byte, value handle and UUID the same way. Create fills fields
 * through out arguments on an instance made by a private constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Event from Host Controller formed as a result of a discover all characteristics command.
    /// Contains list of characteristics.
    /// 0x0603
    /// </summary>
    [BelmeRixDongleCmd("0603", "1.0")]
    public class BelmeRixEvtDiscoverAllCharacteristicsResultProgress : BelmeRixProtocolCmdBase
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
        public BelmeRixEvtDiscoverAllCharacteristicsResultProgress(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, List<BelmeRixCharacteristicsInfo> characteristics)
            : base("EVT_DISCOVER_ALL_CHARACTERISTICS_RESULT_PROGRESS", "GATT")
        {
            // The list is stored by reference, not copied, so later changes made by the caller
            // show up in Characteristics and in GetBytes.
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_characteristics = characteristics;
        }

        /// <summary>
        /// Used only by Create, which leaves each field null until the matching parse succeeds.
        /// </summary>
        private BelmeRixEvtDiscoverAllCharacteristicsResultProgress()
            : base("EVT_DISCOVER_ALL_CHARACTERISTICS_RESULT_PROGRESS", "GATT")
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
                // Returns the stored list itself, typed as IEnumerable, so a caller that casts it
                // back to List can change this event's contents.
                return m_characteristics;
            }
        }

        /// <summary>
        /// Parse byte array and creates a BelmeRixEvtDiscoverAllCharacteristicsResultProgress object.
        /// </summary>
        /// <param name="data">Byte array to parse</param>
        /// <param name="index">Index into data of the inner command from Uart packet</param>
        /// <param name="obj">Object being returned</param>
        /// <returns>Success/failure</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverAllCharacteristicsResultProgress obj)
        {
            // ret is both the result and the flag the finally block reads to decide whether obj is
            // discarded.
            bool ret = false;
            obj = null;

            try
            {
                // The instance exists before parsing so that its private fields can be passed as
                // out targets.
                obj = new BelmeRixEvtDiscoverAllCharacteristicsResultProgress();
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                // An early return still runs finally, which sees ret false and sets obj to null.
                if (!ret) return ret;
                ret = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!ret) return ret;
                BelmeRixCharacteristicsInfo tempObj = null;
                obj.m_characteristics = new List<BelmeRixCharacteristicsInfo>();
                // Records are read one after another from the same index. The loop ends at the
                // first record whose parse fails, because that parser then returns false with a
                // null object.
                do
                {
                    ret = BelmeRixCharacteristicsInfo.Create(data, ref index, out tempObj);
                    // Only complete records are added, so the list holds exactly the records
                    // parsed before the first failure.
                    if (tempObj != null && ret) obj.m_characteristics.Add(tempObj);
                }
                while (tempObj != null && ret);

                // A failed record marks the end of the list, not an error, so the event still
                // succeeds. With no record data the result is an empty list, and the index is left
                // wherever the failing record's field parser left it.
                ret = true;
            }
            catch (Exception)
            {
                // An exception from any field parser becomes a false result instead of propagating
                // to the caller.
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
        /// Starts from an empty array. Each append passes bytes and index by ref, so the buffer and
        /// the write position carry over to the next part.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];
            byte[] tempBytes = null;

            // Field order must match Create: opcode, handle, then records. Otherwise a round trip
            // reads the bytes into the wrong fields.
            m_commandOpCode.GetBytes(out tempBytes);
            ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

            m_connectionHandle.GetBytes(out tempBytes);
            ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);

            // No record count is written, and the records are simply concatenated, which matches
            // how Create reads them until one fails.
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
            /// Read and written in declaration order: declaration handle, properties byte, value
            /// handle, UUID.
            /// </summary>
            private BelmeRixWord m_declarationHandle = null;
            private BelmeRixByte m_characteristicPropertiesFlag = null;
            private BelmeRixWord m_valueHandle = null;
            private BelmeRixUUID m_characteristicUUID = null;

            /// <summary>
            /// Characteristic information.
            /// </summary>
            /// <param name="declarationHandle">Declaration handle</param>
            /// <param name="characteristicPropertiesFlag">Characteristic properties flag</param>
            /// <param name="valueHandle">Value handle</param>
            /// <param name="characteristicUUID">Characteristic UUID</param>
            public BelmeRixCharacteristicsInfo(BelmeRixWord declarationHandle, BelmeRixByte characteristicPropertiesFlag, BelmeRixWord valueHandle, BelmeRixUUID characteristicUUID)
            {
                m_declarationHandle = declarationHandle;
                m_characteristicPropertiesFlag = characteristicPropertiesFlag;
                m_valueHandle = valueHandle;
                m_characteristicUUID = characteristicUUID;
            }

            /// <summary>
            /// Used only by Create, so a record whose fields were not all parsed never reaches a
            /// caller.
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

            public BelmeRixUUID CharacteristicUUID
            {
                get
                {
                    return m_characteristicUUID;
                }
            }

            /// <summary>
            /// Parse byte array and creates a characteristic object.
            /// </summary>
            /// <param name="data">Byte array to parse</param>
            /// <param name="index">Index into data of the inner command from Uart packet</param>
            /// <param name="obj">Object being returned</param>
            /// <returns>Success/failure</returns>
            public static bool Create(byte[] data, ref int index, out BelmeRixEvtDiscoverAllCharacteristicsResultProgress.BelmeRixCharacteristicsInfo obj)
            {
                bool ret = false;
                obj = null;

                try
                {
                    // Created up front so that each field parser can write straight into its
                    // private field.
                    obj = new BelmeRixCharacteristicsInfo();
                    ret = BelmeRixWord.Create(data, ref index, out obj.m_declarationHandle);
                    // Each early return leaves ret false, and finally then nulls obj; that null
                    // result is what stops the outer loop.
                    if (!ret) return ret;
                    ret = BelmeRixByte.Create(data, ref index, out obj.m_characteristicPropertiesFlag);
                    if (!ret) return ret;
                    ret = BelmeRixWord.Create(data, ref index, out obj.m_valueHandle);
                    if (!ret) return ret;
                    // The UUID is the last field, so how many bytes this record takes depends on
                    // what BelmeRixUUID.Create consumes.
                    ret = BelmeRixUUID.Create(data, ref index, out obj.m_characteristicUUID);
                    if (!ret) return ret;
                    ret = true;
                }
                catch (Exception)
                {
                    ret = false;
                }
                finally
                {
                    // Runs on early returns and on exceptions alike, so a false result never comes
                    // with a half-filled record.
                    if (!ret)
                    {
                        obj = null;
                    }
                }

                return ret;
            }

            /// <summary>
            /// Writes the same four fields that Create reads, in the same order, so these bytes can
            /// be parsed back by Create.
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

                m_characteristicUUID.GetBytes(out tempBytes);
                ArrayResizeAndCopy(tempBytes, 0, ref bytes, ref index, tempBytes.Length);
            }
        }
    }
}
