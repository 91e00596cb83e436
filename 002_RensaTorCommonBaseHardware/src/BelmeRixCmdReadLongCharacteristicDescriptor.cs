using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Long read request. An offset word follows the attribute handle and gives where the read
    /// starts.
    /// </summary>
    [BelmeRixDongleCmd("FE0F", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdReadLongCharacteristicDescriptor : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;

        private BelmeRixWord m_attributeHandle;

        private BelmeRixWord m_offset;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        /// <param name="attributeHandle">Handle of the attribute.</param>
        /// <param name="offset">Offset from which the read should be started.</param>
        public BelmeRixCmdReadLongCharacteristicDescriptor(BelmeRixWord connectionHandle, BelmeRixWord attributeHandle, BelmeRixWord offset)
            : base("CMD_READ_LONG_CHARACTERISTIC_DESCRIPTOR", "GATT")
        {
            // The arguments are stored as given. The offset is not range-checked.
            this.m_connectionHandle = connectionHandle;
            this.m_attributeHandle = attributeHandle;
            this.m_offset = offset;
        }
        /// <summary>
        /// Only Create uses this constructor, to fill the fields through out arguments.
        /// </summary>
        private BelmeRixCmdReadLongCharacteristicDescriptor()
            : base("CMD_READ_LONG_CHARACTERISTIC_DESCRIPTOR", "GATT")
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
        /// Offset from which the read should be started.
        /// </summary>
        public BelmeRixWord Offset
        {
            get { return this.m_offset; }
        }
        /// <summary>
        /// Create function is used to instantiate this object from data stream.
        /// </summary>
        /// <param name="data">Data stream.</param>
        /// <param name="index">Index from which data should be read.</param>
        /// <param name="obj">Created object.</param>
        /// <returns>Flag to indicate if the instantiation was successful or not.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdReadLongCharacteristicDescriptor obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object exists before parsing so that its fields can be out targets.
                obj = new BelmeRixCmdReadLongCharacteristicDescriptor();

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false)
                    return retVal;

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                if (retVal == false)
                    return retVal;

                // The offset is the last field. Any bytes after it are left for the caller, and
                // index marks where they begin.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_offset);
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
                // Any failed step or exception turns into a null obj with a false result.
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
            // Output starts empty and grows with each appended word.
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
            // The offset is written last, matching the position where Create reads it.
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
