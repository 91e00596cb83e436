/*
 * Represents the L2CAP CBFC data-received notification: a local channel ID, a result word and a
 * data block. Create parses the two words and then the data block from a shared byte array and
 * index. GetBytes serialises them back in that same order. Instances come from the public
 * constructor or from Create; the private constructor only gives Create an object whose fields it
 * can fill through out parameters.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0504", "1.0")]
    public class BelmeRixEvtCbfcDataReceivedNotification : BelmeRixProtocolCmdBase
    {
        #region Member Variables
        // Local CoC channel ID | 2 | Mini-USB, BLE
        BelmeRixWord m_localCID;
        // Result
        BelmeRixWord m_result;
        // Data (n-bytes maximum data length)
        BelmeRixData<ushort> m_data;
        #endregion

        /// <summary>
        /// Takes the data block as given; GetBytes writes it as the last part of the output.
        /// </summary>
        public BelmeRixEvtCbfcDataReceivedNotification(BelmeRixWord localCID, BelmeRixWord result, BelmeRixData<ushort> data)
            : base("EVT_CBFC_DATA_RECEIVIED_NOTIFICATION", "L2CAP")
        {
            m_localCID = localCID;
            m_result = result;
            m_data = data;
        }

        private BelmeRixEvtCbfcDataReceivedNotification()
            : base("EVT_CBFC_DATA_RECEIVIED_NOTIFICATION", "L2CAP")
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
        public BelmeRixData<ushort> Data
        {
            get
            {
                return m_data;
            }
        }
        #endregion Properties

        #region Create Methods

        /// <summary>
        /// Succeeds only when both words and the data block parse. Otherwise, including when an
        /// exception is thrown, obj ends null while index keeps any advance already made.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtCbfcDataReceivedNotification obj)
        {
            bool b = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtCbfcDataReceivedNotification();
                b = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_result);
                if (!b) return b;
                // The block's length and content come from BelmeRixData<ushort>.Create, which
                // consumes whatever bytes it needs from index.
                b = BelmeRixData<ushort>.Create(data, ref index, out obj.m_data);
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
        /// Writes local channel ID, result and data in that order, which is the order Create reads
        /// them. The data block comes last in both.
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
            // Data
            m_data.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
        }

        #endregion BelmeRixProtocolCmdBase Members
    }
}
