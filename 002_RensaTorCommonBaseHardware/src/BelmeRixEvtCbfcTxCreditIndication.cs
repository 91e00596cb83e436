/*
 * Represents the L2CAP CBFC transmit-credit indication, holding a local channel ID, a result and a
 * credit word. Unlike the receive-credit indication, it carries a result between the channel ID
 * and the credit, so the two byte layouts are not interchangeable. Create reads the three fields
 * from a byte array through a shared ref index, and GetBytes writes them back in the same order.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0506", "1.0")]
    public class BelmeRixEvtCbfcTxCreditIndication : BelmeRixProtocolCmdBase
    {
        #region Member Variables
        // Local CoC channel ID | 2 | Mini-USB, BLE
        BelmeRixWord m_localCID;
        // Result
        BelmeRixWord m_result;
        /// <summary>
        /// The basic credit size allocated to the peer device.
        /// </summary>
        BelmeRixWord m_credit;
        #endregion

        /// <summary>
        /// Parameter order matches the byte order, with the result between channel ID and credit.
        /// </summary>
        public BelmeRixEvtCbfcTxCreditIndication(BelmeRixWord localCID, BelmeRixWord result, BelmeRixWord credit)
            : base("EVT_CBFC_TX_CREDIT_INDICATION", "L2CAP")
        {
            m_localCID = localCID;
            m_result = result;
            m_credit = credit;
        }

        private BelmeRixEvtCbfcTxCreditIndication()
            : base("EVT_CBFC_TX_CREDIT_INDICATION", "L2CAP")
        { }

        #region Properties
        public BelmeRixWord LocalCID
        {
            get
            {
                return m_localCID;
            }
        }
        public BelmeRixWord Result
        {
            get
            {
                return m_result;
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
        /// Succeeds only if all three reads do. On a false read or an exception, the finally block
        /// sets obj to null, and index keeps any advance already made.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtCbfcTxCreditIndication obj)
        {
            bool b = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtCbfcTxCreditIndication();
                b = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_result);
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
                if (!b)
                    obj = null;
            }
            return b;
        }

        #endregion Create Methods

        #region BelmeRixProtocolCmdBase Members

        /// <summary>
        /// Writes channel ID, result, credit, the exact order Create reads; the result sits in the
        /// middle, not at the end.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int i = 0;
            bytes = new byte[0];
            byte[] tmp = null;
            // Local CoC channel ID
            m_localCID.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Result
            m_result.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Credit
            m_credit.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
        }

        #endregion BelmeRixProtocolCmdBase Members
    }
}
