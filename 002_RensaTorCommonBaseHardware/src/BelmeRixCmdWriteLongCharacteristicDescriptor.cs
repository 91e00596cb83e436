using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Long descriptor write. An offset word sits between the attribute handle and the value.
    /// </summary>
    [BelmeRixDongleCmd("FE11", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdWriteLongCharacteristicDescriptor : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;

        private BelmeRixWord m_attributeHandle;

        /// <summary>
        /// The fields are written and read in declaration order.
        /// </summary>
        private BelmeRixWord m_offset;

        private BelmeRixData<ushort> m_value;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        /// <param name="attributeHandle">Handle of the attribute.</param>
        /// <param name="offset">Offset from which the value has to be written. </param>
        /// <param name="value">Value of the attribute.</param>
        public BelmeRixCmdWriteLongCharacteristicDescriptor(BelmeRixWord connectionHandle, BelmeRixWord attributeHandle, BelmeRixWord offset, BelmeRixData<ushort> value)
            : base("CMD_WRITE_LONG_CHARACTERISTIC_DESCRIPTOR", "GATT")
        {
            // The arguments are stored as given. The offset is not checked against the value.
            this.m_connectionHandle = connectionHandle;
            this.m_attributeHandle = attributeHandle;
            this.m_offset = offset;
            this.m_value = value;
        }
        /// <summary>
        /// Only Create uses this constructor, to fill the fields through out arguments.
        /// </summary>
        private BelmeRixCmdWriteLongCharacteristicDescriptor()
            : base("CMD_WRITE_LONG_CHARACTERISTIC_DESCRIPTOR", "GATT")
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
        /// Offset from which the value has to be written.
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdWriteLongCharacteristicDescriptor obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object exists before parsing so its fields can receive the out values.
                obj = new BelmeRixCmdWriteLongCharacteristicDescriptor();

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false)
                    return retVal;

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                if (retVal == false)
                    return retVal;

                // The offset must be read before the value. Reordering these calls would shift
                // every later field.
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
                // A failure at any step clears obj.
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
            // Output starts empty and each part is appended in turn.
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
            // The offset goes before the value, which is the order Create expects.
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Value
            this.m_value.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
