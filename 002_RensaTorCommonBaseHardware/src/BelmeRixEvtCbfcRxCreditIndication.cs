/*
 * Represents the L2CAP CBFC receive-credit indication, holding a local channel ID and a credit
 * word. Create reads the two BelmeRixWord fields in that order from a byte array through a shared
 * ref index. GetBytes writes them back in the same order. The private constructor exists only for
 * Create to fill through out parameters.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0505", "1.0")]
    public class BelmeRixEvtCbfcRxCreditIndication : BelmeRixProtocolCmdBase
    {
        #region Member Variables
        // Local CoC channel ID | 2 | Mini-USB, BLE
        BelmeRixWord m_localCID;
        /// <summary>
        /// The basic credit size allocated to the module.
        /// </summary>
        BelmeRixWord m_credit;
        #endregion

        /// <summary>
        /// Stores both values as given; the base receives the same name and group as the private
        /// constructor.
        /// </summary>
        public BelmeRixEvtCbfcRxCreditIndication(BelmeRixWord localCID, BelmeRixWord credit)
            : base("EVT_CBFC_RX_CREDIT_INDICATION", "L2CAP")
        {
            m_localCID = localCID;
            m_credit = credit;
        }

        private BelmeRixEvtCbfcRxCreditIndication()
            : base("EVT_CBFC_RX_CREDIT_INDICATION", "L2CAP")
        { }

        #region Properties
        public BelmeRixWord LocalCID
        {
            get
            {
                return m_localCID;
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
        /// obj comes back non-null only when both reads succeed. A false read or an exception makes
        /// the finally block clear it, and index is not rewound.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtCbfcRxCreditIndication obj)
        {
            bool b = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtCbfcRxCreditIndication();
                b = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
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
        /// Channel ID first, credit second, the order Create expects when reading these bytes.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int i = 0;
            bytes = new byte[0];
            byte[] tmp = null;
            // Local CoC channel ID
            m_localCID.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Credit
            m_credit.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
        }

        #endregion BelmeRixProtocolCmdBase Members
    }
}
