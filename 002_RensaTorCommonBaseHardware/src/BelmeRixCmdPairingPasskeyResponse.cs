/*
 * Represents the "GAP" pairing passkey response as three fields: a connection-handle word, a
 * passkey dword and a response-status byte. Create reads them in that order from a buffer, moving
 * the caller's index forward after each one. GetBytes writes them in the identical order. Create
 * and GetBytes must change together if a field is added or reordered.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE9B", "1.0")]
    public class BelmeRixCmdPairingPasskeyResponse : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The first of three fields on the wire, followed by m_passkey and then m_responseStatus.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// A BelmeRixDword, unlike the word and byte around it. Its size in the buffer is therefore
        /// set by BelmeRixDword rather than by the word type.
        /// </summary>
        private BelmeRixDword m_passkey;
        private BelmeRixByte m_responseStatus;

        #endregion

        #region Properties

        public BelmeRixWord ConnectionHandle { get { return m_connectionHandle; } }
        public BelmeRixDword Passkey { get { return m_passkey; } }
        public BelmeRixByte ResponseStatus { get { return m_responseStatus; } }

        #endregion


        #region Constructor
        public BelmeRixCmdPairingPasskeyResponse(BelmeRixWord connectionHandle, BelmeRixDword passkey, BelmeRixByte responseStatus)
            : base("CMD_PAIRING_PASSKEY_RESPONSE", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_passkey = passkey;
            m_responseStatus = responseStatus;
        }

        /// <summary>
        /// Used only by Create. All three fields stay null until each parse step fills them.
        /// </summary>
        private BelmeRixCmdPairingPasskeyResponse()
            : base("CMD_PAIRING_PASSKEY_RESPONSE", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads handle, passkey and status in sequence. The first false result or any exception
        /// ends parsing, and the finally block then nulls obj.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdPairingPasskeyResponse obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdPairingPasskeyResponse();

                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                {
                    return success;
                }

                // If the passkey read fails, index already points past the handle and stays there.
                // For example, a buffer holding only a handle leaves index advanced but returns
                // false.
                success = BelmeRixDword.Create(data, ref index, out obj.m_passkey);
                if (!success)
                {
                    return success;
                }

                success = BelmeRixByte.Create(data, ref index, out obj.m_responseStatus);
                if (!success)
                {
                    return success;
                }
                success = true;
            }
            catch (Exception)
            {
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
        /// Concatenates handle, passkey and status bytes into one array starting from empty, using
        /// index as the running write offset. All three fields must be non-null, or the first null
        /// one throws.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_connectionHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_passkey.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_responseStatus.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
