/*
 * Holds the fields of one L2CAP CBFC connection confirmation event and converts it between objects
 * and bytes. Create reads seven BelmeRixWord fields in a fixed order from a byte array. A shared
 * ref index carries the position from one read to the next. GetBytes writes the same seven fields
 * back in the same order. The public constructor builds an instance from values already in hand;
 * the private one only gives Create an object whose fields it can fill through out parameters. The
 * read and write orders must stay identical, or bytes from GetBytes would no longer parse into the
 * same fields.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// The attribute tags the class with the code string "0501" and the version string "1.0". The
    /// sibling event classes in this namespace carry their own codes in the same form.
    /// </summary>
    [BelmeRixDongleCmd("0501", "1.0")]
    public class BelmeRixEvtCbfcConnectionConfirmation : BelmeRixProtocolCmdBase
    {
        #region Member Variables
        // Command opration code | 2 | Mini-USB, BLE
        BelmeRixWord m_commandOpCode;
        // Connection ID | 2 | Mini-USB, BLE
        BelmeRixWord m_connectionHandle;
        // Local CoC channel ID | 2 | Mini-USB, BLE
        BelmeRixWord m_localCID;
        // Response code | 2 | Mini-USB, BLE
        BelmeRixWord m_responseCode;
        /// <summary>
        /// MTU
        /// </summary>
        BelmeRixWord m_mTU;
        /// <summary>
        /// MPS
        /// </summary>
        BelmeRixWord m_mPS;
        /// <summary>
        /// The basic credit size allocated to the module.
        /// </summary>
        BelmeRixWord m_credit;
        #endregion

        /// <summary>
        /// Stores each argument as given, without validation. The base receives the event name and
        /// the "L2CAP" group string, the same pair the private constructor passes.
        /// </summary>
        public BelmeRixEvtCbfcConnectionConfirmation(BelmeRixWord commandOpCode, BelmeRixWord connectionHandle, BelmeRixWord localCID,  BelmeRixWord responseCode, BelmeRixWord mTU, BelmeRixWord mPS, BelmeRixWord credit)
            : base("EVT_CBFC_CONNECTION_CONFIRMATION", "L2CAP")
        {
            m_commandOpCode = commandOpCode;
            m_connectionHandle = connectionHandle;
            m_localCID = localCID;
            m_responseCode = responseCode;
            m_mTU = mTU;
            m_mPS = mPS;
            m_credit = credit;
        }

        private BelmeRixEvtCbfcConnectionConfirmation()
            : base("EVT_CBFC_CONNECTION_CONFIRMATION", "L2CAP")
        { }

        #region Properties
        public BelmeRixWord CommandOpCode
        {
            get
            {
                return m_commandOpCode;
            }
        }
        public BelmeRixWord ConnectionHandle
        {
            get
            {
                return m_connectionHandle;
            }
        }
        public BelmeRixWord LocalCID
        {
            get
            {
                return m_localCID;
            }
        }
        public BelmeRixWord ResponseCode
        {
            get
            {
                return m_responseCode;
            }
        }
        public BelmeRixWord MTU
        {
            get
            {
                return m_mTU;
            }
        }
        public BelmeRixWord MPS
        {
            get
            {
                return m_mPS;
            }
        }
        public BelmeRixWord Credit
        {
            get
            {
                return m_credit;
            }
        }
        #endregion Properties

        #region Create Methods

        /// <summary>
        /// Returns true with a fully populated obj only when all seven reads succeed. The first
        /// false read returns at once and the finally block then sets obj to null, so callers never
        /// receive a partly filled object; the same happens if any read throws. index is not
        /// restored on failure, so it may already sit past the fields that were read.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtCbfcConnectionConfirmation obj)
        {
            bool b = false;
            obj = null;

            try
            {
                // The object is built first so each BelmeRixWord.Create can write straight into its
                // field through out.
                obj = new BelmeRixEvtCbfcConnectionConfirmation();
                b = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_responseCode);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_mTU);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_mPS);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_credit);
                if (!b) return b;
                b = true;

            }
            catch (Exception)
            {
                b = false;
            }
            finally
            {
                // This also runs after the early returns inside try, so every failure path ends
                // with obj null.
                if (!b)
                    obj = null;
            }
            return b;
        }

        #endregion Create Methods

        #region BelmeRixProtocolCmdBase Members

        /// <summary>
        /// Starts from an empty array and passes each field's bytes to ArrayResizeAndCopy, with i
        /// as the running write offset. The field order here mirrors the read order in Create.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int i = 0;
            bytes = new byte[0];
            byte[] tmp = null;
            // Command opration code | 2 | Mini-USB, BLE
            m_commandOpCode.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Connection ID | 2 | Mini-USB, BLE
            m_connectionHandle.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Local CoC channel ID | 2 | Mini-USB, BLE
            m_localCID.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Response code | 2 | Mini-USB, BLE
            m_responseCode.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // MTU | 2 | Mini-USB, BLE
            m_mTU.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // MPS
            m_mPS.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Credit
            m_credit.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
        }

        #endregion BelmeRixProtocolCmdBase Members
    }
}
