using System;
using System.Text;
using System.IO;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// This class implements the protocol command/event definitions that are recognized
    ///   by the RensaTor BlueTooth Low Energy dongle.
    /// This class maps to command: CMD_GET_PEER_DEVICE_SECURITY_KEYS
    /// </summary>
    [BelmeRixDongleCmd("FEA0", "1.0", "1.1")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdGetPeerDeviceSecurityKeys_V1_0 : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BelmeRixCmdGetPeerDeviceSecurityKeys_V1_0(Datatypes.BelmeRixWord connectionHandle, Datatypes.BelmeRixByte keyFlags)
            : base("CMD_GET_PEER_DEVICE_SECURITY_KEYS", "GAP")
        {
            // The handle and flags are stored as given. They are written as a word followed by a
            // byte.
            this.m_connectionHandle = connectionHandle;
            this.m_keyFlags = keyFlags;
        }

        /// <summary>
        /// For internal use only. Do not use.
        /// </summary>
        private BelmeRixCmdGetPeerDeviceSecurityKeys_V1_0()
            : base("CMD_GET_PEER_DEVICE_SECURITY_KEYS", "GAP")
        {

        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixWord ConnectionHandle
        {
          get
          {
            return this.m_connectionHandle;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixByte KeyFlags
        {
          get
          {
            return this.m_keyFlags;
          }
        }

        /// <summary>
        /// Factory method to create class instance from bytes.
        /// </summary>
        /// <param name="data">byte stream</param>
        /// <param name="index">Pointer/index into byte stream. Will be updated after creation.</param>
        /// <param name="obj">The new class object, or 'null' on failure.</param>
        /// <returns>Success/Fail value</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetPeerDeviceSecurityKeys_V1_0 obj)
        {
            bool success = false;

            obj = null;

            try
            {
                obj = new BelmeRixCmdGetPeerDeviceSecurityKeys_V1_0();

                // The word is read before the byte. This order must match GetBytes, since nothing
                // else separates the fields in the stream.
                success = Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                {
                    return success;
                }
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_keyFlags);
                if (!success)
                {
                    // On early return, finally still nulls obj.
                    return success;
                }

                success = true;
            }
            catch (Exception)
            {
                // An exception while reading becomes a false result.
                success = false;
            }
            finally
            {
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }

        /// <summary>
        /// Returns byte stream for this object
        /// </summary>
        /// <param name="bytes">Byte stream</param>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            bytes = new byte[0];


            byte[] fieldBytes = null;

            // The handle is written first and the flags second, the same order Create reads them
            // in.
            m_connectionHandle.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_keyFlags.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);
        }


        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixWord m_connectionHandle;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixByte m_keyFlags;

    }

}
