/*
 * Represents the L2CAP CBFC disconnect indication, whose only field is the local channel ID.
 * Create reads that one BelmeRixWord from a byte array at a shared ref index, and GetBytes writes
 * it back.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0502", "1.0")]
    public class BelmeRixEvtCbfcDisconnectIndication : BelmeRixProtocolCmdBase
    {
        #region Member Variables
        // Local CoC channel ID | 2 | Mini-USB, BLE
        BelmeRixWord m_localCID;
        #endregion

        public BelmeRixEvtCbfcDisconnectIndication(BelmeRixWord localCID)
            : base("EVT_CBFC_DISCONNECT_INDICATION", "L2CAP")
        {
            m_localCID = localCID;
        }

        /// <summary>
        /// Used only by Create, which fills the one field through an out parameter.
        /// </summary>
        private BelmeRixEvtCbfcDisconnectIndication()
            : base("EVT_CBFC_DISCONNECT_INDICATION", "L2CAP")
        { }

        #region Properties
        public BelmeRixWord LocalCID
        {
            get
            {
                return m_localCID;
            }
        }
        #endregion Properties

        #region Create Methods

        /// <summary>
        /// With a single field, success or failure turns on one read. A false result or an
        /// exception leaves obj null through the finally block.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtCbfcDisconnectIndication obj)
        {
            bool b = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtCbfcDisconnectIndication();
                b = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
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
        /// The output holds only the local channel ID's bytes, appended to an initially empty
        /// array.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int i = 0;
            bytes = new byte[0];
            byte[] tmp = null;
            // Local CoC channel ID
            m_localCID.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
        }

        #endregion BelmeRixProtocolCmdBase Members
    }
}
