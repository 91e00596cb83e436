using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Dongle command with two attributes, an identifier and a request timeout, whose meaning is
    /// set by the code that reads them. GetBytes emits the connection handle, then the attribute
    /// handle, then the value, and Create reads them back in that same order.
    /// </summary>
    [BelmeRixDongleCmd("FE0B", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdWriteCharacteristicValue : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;

        private BelmeRixWord m_attributeHandle;

        private BelmeRixData<ushort> m_value;
        /// <summary>
        /// Command to write the characteristic value.
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        /// <param name="attributeHandle">Handle of the attribute.</param>
        /// <param name="value">Value of the attribute</param>
        public BelmeRixCmdWriteCharacteristicValue(BelmeRixWord connectionHandle, BelmeRixWord attributeHandle, BelmeRixData<ushort> value)
            : base("CMD_WRITE_CHARACTERISTIC_VALUE", "GATT")
        {
            // The arguments are stored as given, with no null or range check. A null part fails
            // only later, inside GetBytes.
            this.m_connectionHandle = connectionHandle;
            this.m_attributeHandle = attributeHandle;
            this.m_value = value;
        }
        /// <summary>
        /// The parameterless constructor exists only so Create can fill the fields through out
        /// arguments.
        /// </summary>
        private BelmeRixCmdWriteCharacteristicValue()
            : base("CMD_WRITE_CHARACTERISTIC_VALUE", "GATT")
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdWriteCharacteristicValue obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object is built first so that each field can be passed as an out target to
                // the parsers below.
                obj = new BelmeRixCmdWriteCharacteristicValue();

                // Each parse moves index forward past what it consumed, so the order of these
                // calls is the wire order.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                // On an early return the finally block still runs and clears obj, so a half-parsed
                // object never leaves this method.
                if (retVal == false)
                    return retVal;

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_attributeHandle);
                if (retVal == false)
                    return retVal;

                retVal = BelmeRixData<UInt16>.Create(data, ref index, out obj.m_value);
                if (retVal == false)
                    return retVal;

                retVal = true; // phew... we are through - set it to true.
            }
            catch (Exception)
            {
                // Any exception, including reading past the end of data, turns into a false result
                // instead of propagating.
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
            // The buffer starts empty and grows with each appended part, so its final length is
            // the sum of the parts.
            bytes = new byte[0];

            // Get Connection Handle
            byte[] arr = null;
            this.m_connectionHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Attribute Handle
            this.m_attributeHandle.GetBytes(out arr);
            // Attribute handle bytes go straight after the connection handle, with no separator or
            // length prefix between them.
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Value
            this.m_value.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
