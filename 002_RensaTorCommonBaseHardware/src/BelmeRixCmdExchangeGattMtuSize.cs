using RensaTor.Common.Base.Attributes;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Payload is the connection handle followed by the requested size word.
    /// </summary>
    [BelmeRixDongleCmd("FE12", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "32000")]
    public class BelmeRixCmdExchangeGattMtuSize : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_connectionHandle;

        private BelmeRixWord m_mtuSize;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Connection handle: Handle of the BLE connection between the BLE dongle and the Central-peripheral pair (CPP).</param>
        /// <param name="mtuSize">Mtu size.</param>
        public BelmeRixCmdExchangeGattMtuSize(BelmeRixWord connectionHandle, BelmeRixWord mtuSize)
            : base("CMD_EXCHANGE_GATT_MTU_SIZE", "GATT")
        {
            // The size is stored as given, with no minimum or maximum enforced here.
            this.m_connectionHandle = connectionHandle;
            this.m_mtuSize = mtuSize;
        }
        /// <summary>
        /// Only Create uses this constructor, to fill the fields through out arguments.
        /// </summary>
        private BelmeRixCmdExchangeGattMtuSize()
            : base("CMD_EXCHANGE_GATT_MTU_SIZE", "GATT")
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
        /// Mtu size.
        /// </summary>
        public BelmeRixWord MtuSize
        {
            get { return this.m_mtuSize; }
        }
        /// <summary>
        /// Create function is used to instantiate this object from data stream.
        /// </summary>
        /// <param name="data">Data stream.</param>
        /// <param name="index">Index from which data should be read.</param>
        /// <param name="obj">Created object.</param>
        /// <returns>Flag to indicate if the instantiation was successful or not.</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdExchangeGattMtuSize obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // The object is created first so that its fields can be parse targets.
                obj = new BelmeRixCmdExchangeGattMtuSize();

                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (retVal == false)
                    return retVal;

                // The size word must follow the handle, the same order GetBytes writes.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_mtuSize);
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
                // Any failure leaves obj null.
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
            // Output is built by appending the two words to an initially empty array.
            bytes = new byte[0];

            // Get Connection Handle
            byte[] arr = null;
            this.m_connectionHandle.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);

            // Get Mtu Size
            this.m_mtuSize.GetBytes(out arr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(arr, 0, ref bytes, ref index, arr.Length);
        }
    }
}
