using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;
using System.Collections.Generic;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Payload is the connection handle, a count word, and then the serialized entries back to
    /// back. Each entry holds an attribute handle, an offset and a value.
    /// </summary>
    [BelmeRixDongleCmd("FE0D", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdReliableCharacteristicValueWrites : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;

        /// <summary>
        /// The count is stored and serialized exactly as supplied. Nothing checks it against the
        /// real number of entries.
        /// </summary>
        private BelmeRixWord m_reliableValueWritesCount;

        private List<BelmeRixReliableCharacteristicValueWritesInfo> m_reliableValueWrites;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        /// <param name="reliableValueWritesCount">Number of elements in below list.</param>
        /// <param name="reliableValueWrites">List of values to be written.</param>
        public BelmeRixCmdReliableCharacteristicValueWrites(BelmeRixWord connectionHandle, BelmeRixWord reliableValueWritesCount, List<BelmeRixReliableCharacteristicValueWritesInfo> reliableValueWrites)
            : base("CMD_RELIABLE_CHARACTERISTIC_VALUE_WRITES", "GATT")
        {
            // The list is kept by reference, so changes the caller makes afterwards show up in
            // GetBytes.
            this.m_connectionHandle = connectionHandle;
            this.m_reliableValueWritesCount = reliableValueWritesCount;
            this.m_reliableValueWrites = reliableValueWrites;
        }
        private BelmeRixCmdReliableCharacteristicValueWrites()
            : base("CMD_RELIABLE_CHARACTERISTIC_VALUE_WRITES", "GATT")
        {
            // We don't want this constructor.
        }
        /// <summary>
        /// Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).
        /// </summary>
        public BelmeRixWord ConnectionHandle
        {
            get { return this.m_connectionHandle; }
        }

        /// <summary>
        /// Number of elements in below list.
        /// </summary>
        public BelmeRixWord ReliableValueWritesCount
        {
            get { return this.m_reliableValueWritesCount; }
        }

        /// <summary>
        /// List of values to be written.
        /// </summary>
        public IEnumerable<BelmeRixReliableCharacteristicValueWritesInfo> ReliableValueWrites
        {
            // The list is exposed as IEnumerable, but a caller can still cast it back and modify
            // it.
            get { return this.m_reliableValueWrites; }
        }
        /// <summary>
        /// Create function is used to instantiate this object from data stream.
        /// </summary>
        /// <param name="data">Data stream.</param>
        /// <param name="index">Index from which data should be read.</param>
        /// <param name="obj">Created object.</param>
        /// <returns>Flag to indicate if the instantiation was successful or not.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdReliableCharacteristicValueWrites obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdReliableCharacteristicValueWrites();

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false)
                    return retVal;

                // The count word is read, but the entry loop below does not use it to decide how
                // many entries to parse.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_reliableValueWritesCount);
                if (retVal == false)
                    return retVal;

                BelmeRixReliableCharacteristicValueWritesInfo s = null;
                obj.m_reliableValueWrites = new List<BelmeRixReliableCharacteristicValueWritesInfo>();
                // Entries are parsed until one fails, so the loop consumes whatever follows the
                // count.
                for (bool isLoop = true; isLoop;)
                {
                    retVal = BelmeRixReliableCharacteristicValueWritesInfo.Create(data, ref index, out s);
                    // The entry Create clears s whenever it returns false, so a non-null s means
                    // the parse succeeded.
                    if (s != null)
                    {
                        if (retVal == true)
                            obj.m_reliableValueWrites.Add(s);
                    }
                    // The loop stops at the first entry that fails to parse, for example when data
                    // runs out. That failure is not treated as an error.
                    isLoop = (s != null ? retVal : false);
                }
                // The result is true even if no entry parsed, so an empty or truncated entry list
                // still yields a command.
                retVal = true; // phew... we are through - set it to true.
            }
            catch (Exception)
            {
                // An exception, including one thrown while parsing entries, discards the whole
                // command.
                retVal = false;
            }
            finally
            {
                if (retVal == false)
                    obj = null;
            }
            return retVal;
        }

        /// <summary>
        /// Serialize the parameters to the byte array in the order it is required for the command.
        /// This is used when sending the data to dongle.
        /// </summary>
        /// <param name="bytes">Output parameter.</param>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];

            // Get Connection Handle
            byte[] arr = null;
            this.m_connectionHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Reliable Value Writes Count
            this.m_reliableValueWritesCount.GetBytes(out arr);
            // The count bytes are written as stored, and can differ from the number of entries
            // written below.
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
            // Get Reliable Value Writes
            for (int count = 0; count < this.m_reliableValueWrites.Count; count++)
            {
                this.m_reliableValueWrites[count].GetBytes(out arr);
                BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
            }
        }
        /// <summary>
        /// One entry of the reliable write. It derives from the command base, so it serializes the
        /// same way as a command, but it passes no name to the base.
        /// </summary>
        public class BelmeRixReliableCharacteristicValueWritesInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixWord m_attributeHandle;

            private BelmeRixWord m_offset;

            private BelmeRixData<ushort> m_value;
            /// <summary>
            /// Fields are stored as given, with no check on offset or value.
            /// </summary>
            public BelmeRixReliableCharacteristicValueWritesInfo(BelmeRixWord attributeHandle, BelmeRixWord offset, BelmeRixData<ushort> value)
            {
                this.m_attributeHandle = attributeHandle;
                this.m_offset = offset;
                this.m_value = value;
            }
            /// <summary>
            /// Only the entry Create uses this constructor, to fill the fields through out
            /// arguments.
            /// </summary>
            private BelmeRixReliableCharacteristicValueWritesInfo()
            {
                // We don't want this constructor.
            }
            /// <summary>
            /// Attribute handle: Handle of the attribute.
            /// </summary>
            public BelmeRixWord AttributeHandle
            {
                get { return this.m_attributeHandle; }
            }

            /// <summary>
            /// Offset from which the value has to be set.
            /// </summary>
            public BelmeRixWord Offset
            {
                get { return this.m_offset; }
            }

            /// <summary>
            /// Value of the attribute.
            /// </summary>
            public BelmeRixData<UInt16> Value
            {
                get { return this.m_value; }
            }
            /// <summary>
            /// Create function is used to instantiate this object from data stream.
            /// </summary>
            /// <param name="data">Data stream.</param>
            /// <param name="index">Index from which data should be read.</param>
            /// <param name="obj">Created object.</param>
            /// <returns>Flag to indicate if the instantiation was successful or not.</returns>
            public static bool Create(byte[] data, ref int index, out BelmeRixCmdReliableCharacteristicValueWrites.BelmeRixReliableCharacteristicValueWritesInfo obj)
            {
                bool retVal = false;
                obj = null;
                try
                {
                    // The entry is allocated first so its fields can be parse targets.
                    obj = new BelmeRixReliableCharacteristicValueWritesInfo();

                    retVal = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                    if (retVal == false)
                        return retVal;

                    // The offset must follow the attribute handle and come before the value,
                    // matching GetBytes.
                    retVal = BelmeRixWord.Create(data, ref index, out obj.m_offset);
                    if (retVal == false)
                        return retVal;

                    retVal = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_value);
                    if (retVal == false)
                        return retVal;

                    retVal = true; // phew... we are through - set it to true.
                }
                catch (Exception)
                {
                    retVal = false;
                }
                finally
                {
                    // On failure obj is cleared, which tells the caller's loop to stop.
                    if (retVal == false)
                        obj = null;
                }
                return retVal;
            }

            /// <summary>
            /// Serialize the parameters to the byte array in the order it is required for the command.
            /// This is used when sending the data to dongle.
            /// </summary>
            /// <param name="bytes">Output parameter.</param>
            public override void GetBytes(out byte[] bytes)
            {
                int index = 0;
                // The entry bytes are built by appending, starting from an empty array.
                bytes = new byte[0];

                // Get Attribute Handle
                byte[] arr = null;
                this.m_attributeHandle.GetBytes(out arr);
                BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

                // Get Offset
                this.m_offset.GetBytes(out arr);
                BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

                // Get Value
                this.m_value.GetBytes(out arr);
                BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
            }
        }
    }
}
