/*
 * Represents the L2CAP CBFC disconnect confirmation, made of three BelmeRixWord fields: command
 * opcode, local channel ID and result. Create parses them in that order from a byte array using a
 * shared ref index, and GetBytes writes them back in the same order. The public constructor builds
 * an instance from known values; the private one only gives Create an empty object to fill.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0503", "1.0")]
    public class BelmeRixEvtCbfcDisconnectConfirmation : BelmeRixProtocolCmdBase
    {
        #region Member Variables
        // Command opration code | 2 | Mini-USB, BLE
        BelmeRixWord m_commandOpCode;
        // Local CoC channel ID | 2 | Mini-USB, BLE
        BelmeRixWord m_localCID;
        // Result | 2 | Mini-USB, BLE
        BelmeRixWord m_result;
        #endregion

        /// <summary>
        /// Keeps the given values unchecked. The base gets the same event name and group as in the
        /// private constructor.
        /// </summary>
        public BelmeRixEvtCbfcDisconnectConfirmation(BelmeRixWord commandOpCode, BelmeRixWord localCID, BelmeRixWord result)
            : base("EVT_CBFC_DISCONNECT_CONFIRMATION", "L2CAP")
        {
            m_commandOpCode = commandOpCode;
            m_localCID = localCID;
            m_result = result;
        }

        private BelmeRixEvtCbfcDisconnectConfirmation()
            : base("EVT_CBFC_DISCONNECT_CONFIRMATION", "L2CAP")
        { }

        #region Properties
        public BelmeRixWord CommandOpCode
        {
            get
            {
                return m_commandOpCode;
            }
        }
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
        #endregion Properties

        #region Create Methods

        /// <summary>
        /// Returns true and a filled obj only after all three reads succeed. On the first false
        /// read or any exception, the finally block sets obj to null, while index keeps whatever
        /// advance the earlier reads made.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtCbfcDisconnectConfirmation obj)
        {
            bool b = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtCbfcDisconnectConfirmation();
                b = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_result);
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
        /// Appends opcode, channel ID and result in the order Create reads them, starting from an
        /// empty array with i as the running offset.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int i = 0;
            bytes = new byte[0];
            byte[] tmp = null;
            // Command opration code | 2 | Mini-USB, BLE
            m_commandOpCode.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Local CoC channel ID | 2 | Mini-USB, BLE
            m_localCID.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
            // Result | 2 | Mini-USB, BLE
            m_result.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
        }

        #endregion BelmeRixProtocolCmdBase Members
    }
}
