using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Descriptor write. Its layout matches the characteristic value write: connection handle,
    /// attribute handle, value.
    /// </summary>
    [BelmeRixDongleCmd("FE10", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdWriteCharacteristicDescriptor : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;

        private BelmeRixWord m_attributeHandle;

        private BelmeRixData<ushort> m_value;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        /// <param name="attributeHandle">Handle of the attribute.</param>
        /// <param name="value">Value of the attribute.</param>
        public BelmeRixCmdWriteCharacteristicDescriptor(BelmeRixWord connectionHandle, BelmeRixWord attributeHandle, BelmeRixData<ushort> value)
            : base("CMD_WRITE_CHARACTERISTIC_DESCRIPTOR", "GATT")
        {
            // The arguments are stored as given, with no null check. A null value fails only in
            // GetBytes.
            this.m_connectionHandle = connectionHandle;
            this.m_attributeHandle = attributeHandle;
            this.m_value = value;
        }
        /// <summary>
        /// Only Create uses this constructor, to assign the fields through out arguments.
        /// </summary>
        private BelmeRixCmdWriteCharacteristicDescriptor()
            : base("CMD_WRITE_CHARACTERISTIC_DESCRIPTOR", "GATT")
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdWriteCharacteristicDescriptor obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object is created first so that its fields can act as parse targets.
                obj = new BelmeRixCmdWriteCharacteristicDescriptor();

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false)
                    return retVal;

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                if (retVal == false)
                    return retVal;

                // The value is the last field read, and index ends just past it.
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
                // On failure obj is reset, so the caller never gets a partial command.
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
            // Output is built by appending the parts to an initially empty array.
            bytes = new byte[0];

            // Get Connection Handle
            byte[] arr = null;
            this.m_connectionHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Attribute Handle
            this.m_attributeHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Value
            this.m_value.GetBytes(out arr);
            // The value bytes are appended last, in the form the value's own GetBytes produces.
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
