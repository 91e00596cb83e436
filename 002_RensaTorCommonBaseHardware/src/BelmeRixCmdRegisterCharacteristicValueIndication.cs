using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// This class also carries no dongle command attributes. Its payload is only the connection
    /// handle, the same as the notification registration.
    /// </summary>
    public class BelmeRixCmdRegisterCharacteristicValueIndication : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        public BelmeRixCmdRegisterCharacteristicValueIndication(BelmeRixWord connectionHandle)
            : base("CMD_REGISTER_CHARACTERISTIC_VALUE_INDICATION", "GATT")
        {
            // The handle is stored as given, with no check.
            this.m_connectionHandle = connectionHandle;
        }
        /// <summary>
        /// Only Create uses this constructor, to fill the field through an out argument.
        /// </summary>
        private BelmeRixCmdRegisterCharacteristicValueIndication()
            : base("CMD_REGISTER_CHARACTERISTIC_VALUE_INDICATION", "GATT")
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
        /// Create function is used to instantiate this object from data stream.
        /// </summary>
        /// <param name="data">Data stream.</param>
        /// <param name="index">Index from which data should be read.</param>
        /// <param name="obj">Created object.</param>
        /// <returns>Flag to indicate if the instantiation was successful or not.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdRegisterCharacteristicValueIndication obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object is created first so its field can be the parse target.
                obj = new BelmeRixCmdRegisterCharacteristicValueIndication();

                // Only one word is consumed, and index ends just past it.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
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
                // On failure obj is cleared.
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
            // The output is just the serialized connection handle.
            bytes = new byte[0];

            // Get Connection Handle
            byte[] arr = null;
            this.m_connectionHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
