using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Same layout as the plain value write, plus an offset word between the attribute handle and
    /// the value.
    /// </summary>
    [BelmeRixDongleCmd("FE0C", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdWriteLongCharacteristicValue : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// The fields are written and read in declaration order: connection handle, attribute
        /// handle, offset, value.
        /// </summary>
        private BelmeRixWord m_connectionHandle;

        private BelmeRixWord m_attributeHandle;

        private BelmeRixWord m_offset;

        private BelmeRixData<ushort> m_value;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Unique handle for a BLE connection to a dongle.</param>
        /// <param name="attributeHandle">Handle of the attribute.</param>
        /// <param name="offset">Offset from which the value has to be set.</param>
        /// <param name="value">Value of the attribute.</param>
        public BelmeRixCmdWriteLongCharacteristicValue(BelmeRixWord connectionHandle, BelmeRixWord attributeHandle, BelmeRixWord offset, BelmeRixData<ushort> value)
            : base("CMD_WRITE_LONG_CHARACTERISTIC_VALUE", "GATT")
        {
            // The arguments are stored as given, with no check. The offset is not compared against
            // the length of the value.
            this.m_connectionHandle = connectionHandle;
            this.m_attributeHandle = attributeHandle;
            this.m_offset = offset;
            this.m_value = value;
        }
        /// <summary>
        /// Only Create uses this constructor, so it can assign the fields through out arguments.
        /// </summary>
        private BelmeRixCmdWriteLongCharacteristicValue()
            : base("CMD_WRITE_LONG_CHARACTERISTIC_VALUE", "GATT")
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
        /// Handle of the attribute.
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdWriteLongCharacteristicValue obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object is created up front so that its fields can act as out targets for the
                // parsers.
                obj = new BelmeRixCmdWriteLongCharacteristicValue();

                // index is shared across all four parses and ends just past the value when parsing
                // succeeds.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false)
                    return retVal;

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                if (retVal == false)
                    return retVal;

                // The offset must be read before the value, because GetBytes writes it first.
                // Swapping the two would misparse every payload.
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
                // Any failing step leaves obj null, so a caller never sees a partly filled
                // command.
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
            // Output is built by appending each serialized part in turn, starting from an empty
            // array.
            bytes = new byte[0];

            // Get Connection Handle
            byte[] arr = null;
            this.m_connectionHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Attribute Handle
            this.m_attributeHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Offset
            this.m_offset.GetBytes(out arr);
            // The offset goes between the attribute handle and the value, matching the order that
            // Create reads.
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Value
            this.m_value.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
