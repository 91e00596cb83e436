using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Read request whose payload is only the connection handle followed by the attribute handle.
    /// </summary>
    [BelmeRixDongleCmd("FE0E", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdReadCharacteristicDescriptor : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;

        private BelmeRixWord m_attributeHandle;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        /// <param name="attributeHandle">Handle of the attribute.</param>
        public BelmeRixCmdReadCharacteristicDescriptor(BelmeRixWord connectionHandle, BelmeRixWord attributeHandle)
            : base("CMD_READ_CHARACTERISTIC_DESCRIPTOR", "GATT")
        {
            // The handles are stored as given, with no check.
            this.m_connectionHandle = connectionHandle;
            this.m_attributeHandle = attributeHandle;
        }
        /// <summary>
        /// Only Create uses this constructor, so it can assign the fields through out arguments.
        /// </summary>
        private BelmeRixCmdReadCharacteristicDescriptor()
            : base("CMD_READ_CHARACTERISTIC_DESCRIPTOR", "GATT")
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
        /// Create function is used to instantiate this object from data stream.
        /// </summary>
        /// <param name="data">Data stream.</param>
        /// <param name="index">Index from which data should be read.</param>
        /// <param name="obj">Created object.</param>
        /// <returns>Flag to indicate if the instantiation was successful or not.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdReadCharacteristicDescriptor obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object is created first so its fields can receive the parsed words.
                obj = new BelmeRixCmdReadCharacteristicDescriptor();

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false)
                    return retVal;

                // The attribute handle must follow the connection handle, the same order GetBytes
                // writes.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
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
                // A failed or throwing parse leaves obj null.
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
            // Output is built by appending both words to an initially empty array.
            bytes = new byte[0];

            // Get Connection Handle
            byte[] arr = null;
            this.m_connectionHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Attribute Handle
            this.m_attributeHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
