using System;
using System.Text;
using System.IO;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// This class implements the protocol command/event definitions that are recognized
    ///   by the RensaTor BlueTooth Low Energy dongle.
    /// This class maps to event: EVT_GET_LOCAL_DEVICE_SECURITY_RESPONSE
    /// </summary>
    [BelmeRixDongleCmd("0687", "1.0", "1.1")]
    public class BelmeRixEvtGetLocalDeviceSecurityRsp_V1_0 : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BelmeRixEvtGetLocalDeviceSecurityRsp_V1_0(Datatypes.BelmeRixWord commandOpCode, Datatypes.BelmeRixByte securityLevel, Datatypes.BelmeRixByte bonding, Datatypes.BelmeRixByte encryptionKeySize, Datatypes.BelmeRixByte authenticationResponse)
            : base("EVT_GET_LOCAL_DEVICE_SECURITY_RESPONSE", "GAP")
        {
            // Fields are stored as given. The wire order is opcode followed by four single-byte
            // fields.
            this.m_commandOpCode = commandOpCode;
            this.m_securityLevel = securityLevel;
            this.m_bonding = bonding;
            this.m_encryptionKeySize = encryptionKeySize;
            this.m_authenticationResponse = authenticationResponse;
        }

        /// <summary>
        /// For internal use only. Do not use.
        /// </summary>
        private BelmeRixEvtGetLocalDeviceSecurityRsp_V1_0()
            : base("EVT_GET_LOCAL_DEVICE_SECURITY_RESPONSE", "GAP")
        {

        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixWord CommandOpCode
        {
          get
          {
            return this.m_commandOpCode;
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
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtGetLocalDeviceSecurityRsp_V1_0 obj)
        {
            bool success = false;

            obj = null;

            try
            {
                // The object is built empty first so that each field Create can write into it
                // through out.
                obj = new BelmeRixEvtGetLocalDeviceSecurityRsp_V1_0();

                // The opcode word is read first. The four byte fields then follow in a fixed order
                // with nothing to mark where each one starts.
                success = Datatypes.BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!success)
                {
                    return success;
                }
                // The security level, bonding, key size and authentication fields are read one
                // after another. Swapping any two would silently swap their values.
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
                // This is the last field, so any bytes after it in data are left unread and index
                // points to them.
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_authenticationResponse);
                if (!success)
                {
                    // On early return, finally still nulls obj.
                    return success;
                }

                success = true;
            }
            catch (Exception)
            {
                // Exceptions become a false result with a null obj.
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

            // The write order must mirror Create exactly: opcode, level, bonding, key size,
            // authentication.
            m_commandOpCode.GetBytes(out fieldBytes);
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
        private Datatypes.BelmeRixWord m_commandOpCode;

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
