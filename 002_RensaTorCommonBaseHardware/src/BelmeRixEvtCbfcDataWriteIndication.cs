/*
 * Represents the L2CAP CBFC data-write indication. It has the same fields as the data-received
 * notification, preceded by a command opcode word. Create reads the opcode, local channel ID and
 * result as words and then a data block, all from one byte array through a shared ref index.
 * GetBytes emits the same four fields in the same order. The private constructor serves only
 * Create, which fills each field through an out parameter.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("0507", "1.0")]
    public class BelmeRixEvtCbfcDataWriteIndication : BelmeRixProtocolCmdBase
    {
        #region Member Variables
        // Command opration code | 2 | Mini-USB, BLE
        BelmeRixWord m_commandOpCode;
        // Local CoC channel ID | 2 | Mini-USB, BLE
        BelmeRixWord m_localCID;
        // Result
        BelmeRixWord m_result;
        // Data (n-bytes maximum data length)
        BelmeRixData<ushort> m_data;
        #endregion

        /// <summary>
        /// Stores the four values as given, with no checks.
        /// </summary>
        public BelmeRixEvtCbfcDataWriteIndication(BelmeRixWord commandOpCode, BelmeRixWord localCID, BelmeRixWord result, BelmeRixData<ushort> data)
            : base("EVT_CBFC_DATA_WRITE_INDICATION", "L2CAP")
        {
            m_commandOpCode = commandOpCode;
            m_localCID = localCID;
            m_result = result;
            m_data = data;
        }

        private BelmeRixEvtCbfcDataWriteIndication()
            : base("EVT_CBFC_DATA_WRITE_INDICATION", "L2CAP")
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
        /// Any failed read returns immediately and the finally block nulls obj, as does a thrown
        /// exception. On success obj holds all four fields and index has been carried through all
        /// four reads.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixEvtCbfcDataWriteIndication obj)
        {
            bool b = false;
            obj = null;

            try
            {
                obj = new BelmeRixEvtCbfcDataWriteIndication();
                b = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_localCID);
                if (!b) return b;
                b = BelmeRixWord.Create(data, ref index, out obj.m_result);
                if (!b) return b;
                // The data block is read last, after the three words, matching its last position
                // in GetBytes.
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
        /// Order here is opcode, channel ID, result, data, matching Create; reordering either
        /// method alone breaks the round trip.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            int i = 0;
            bytes = new byte[0];
            byte[] tmp = null;
            // Command opration code | 2 | Mini-USB, BLE
            m_commandOpCode.GetBytes(out tmp);
            ArrayResizeAndCopy(tmp, 0, ref bytes, ref i, tmp.Length);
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
