using System;
using System.Text;
using System.IO;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// This class implements the protocol command/event definitions that are recognized
    ///   by the RensaTor BlueTooth Low Energy dongle.
    /// This class maps to event: EVT_PAIRING_REQUEST_RECEIVED_NOTIFICATION
    /// </summary>
    [BelmeRixDongleCmd("0692", "1.0", "1.1")]
    public class BelmeRixEvtPairingRequestReceivedNotification_V1_0 : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BelmeRixEvtPairingRequestReceivedNotification_V1_0(Datatypes.BelmeRixWord connectionHandle, Datatypes.BelmeRixByte securityLevel, Datatypes.BelmeRixByte bonding, Datatypes.BelmeRixByte encryptionKeySize, Datatypes.BelmeRixByte authenticationResponse)
            : base("EVT_PAIRING_REQUEST_RECEIVED_NOTIFICATION", "GAP")
        {
            // Fields are stored as given. Unlike the response events, this payload has no opcode
            // and starts with the handle.
            this.m_connectionHandle = connectionHandle;
            this.m_securityLevel = securityLevel;
            this.m_bonding = bonding;
            this.m_encryptionKeySize = encryptionKeySize;
            this.m_authenticationResponse = authenticationResponse;
        }

        /// <summary>
        /// For internal use only. Do not use.
        /// </summary>
        private BelmeRixEvtPairingRequestReceivedNotification_V1_0()
            : base("EVT_PAIRING_REQUEST_RECEIVED_NOTIFICATION", "GAP")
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
        public Datatypes.BelmeRixByte SecurityLevel
        {
          get
          {
            return this.m_securityLevel;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixByte Bonding
        {
          get
          {
            return this.m_bonding;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixByte EncryptionKeySize
        {
          get
          {
            return this.m_encryptionKeySize;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixByte AuthenticationResponse
        {
          get
          {
            return this.m_authenticationResponse;
          }
        }

        /// <summary>
        /// Factory method to create class instance from bytes.
        /// </summary>
        /// <param name="data">byte stream</param>
        /// <param name="index">Pointer/index into byte stream. Will be updated after creation.</param>
        /// <param name="obj">The new class object, or 'null' on failure.</param>
        /// <returns>Success/Fail value</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtPairingRequestReceivedNotification_V1_0 obj)
        {
            bool success = false;

            obj = null;

            try
            {
                // The object is built empty first so that each field Create can write into it
                // through out.
                obj = new BelmeRixEvtPairingRequestReceivedNotification_V1_0();

                // The handle comes first here, with no leading opcode word. Parsing this event
                // with a response layout would misread every field.
                success = Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                {
                    return success;
                }
                // The byte fields follow in a fixed order: level, bonding, key size,
                // authentication. GetBytes writes them in the same order.
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_securityLevel);
                if (!success)
                {
                    return success;
                }
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_bonding);
                if (!success)
                {
                    return success;
                }
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_encryptionKeySize);
                if (!success)
                {
                    return success;
                }
                // This is the last field. Trailing bytes are left unread, with index pointing to
                // them.
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse);
                if (!success)
                {
                    // On early return, finally nulls obj on failure.
                    return success;
                }

                success = true;
            }
            catch (Exception)
            {
                // An exception from reading becomes a false result with a null obj.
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

            // The write order handle, level, bonding, key size, authentication mirrors Create.
            m_connectionHandle.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_securityLevel.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_bonding.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_encryptionKeySize.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_authenticationResponse.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);
        }

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixWord m_connectionHandle;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixByte m_securityLevel;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixByte m_bonding;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixByte m_encryptionKeySize;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixByte m_authenticationResponse;

    }

}
