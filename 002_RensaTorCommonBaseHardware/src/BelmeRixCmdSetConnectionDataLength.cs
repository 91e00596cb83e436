/*
 * Represents the "GAP" set-connection-data-length command as three words: connection handle,
 * maximum transmit octets and maximum transmit time. Create parses them in that order from the
 * caller's buffer, advancing index after each. GetBytes concatenates them in the same order.
 * Changing the order in one method without the other would misread or miswrite the payload. The
 * attributes give "FEA6", "1.2" and timeout "5000".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA6", "1.2")]
    public class BelmeRixCmdSetConnectionDataLength : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The first word in the payload, naming the connection whose data length is set.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// The second word, between the handle and m_maxTxTime.
        /// </summary>
        private BelmeRixWord m_maxTxOctects;
        private BelmeRixWord m_maxTxTime;

        #endregion

        #region Properties

        public BelmeRixWord ConnectionHandle { get { return m_connectionHandle; } }
        public BelmeRixWord MaxTxOctects { get { return m_maxTxOctects; } }
        public BelmeRixWord MaxTxTime { get { return m_maxTxTime; } }

        #endregion


        #region Constructor
        public BelmeRixCmdSetConnectionDataLength(BelmeRixWord connectionHandle, BelmeRixWord maxTxOctects, BelmeRixWord maxTxTime)
            : base("CMD_SET_CONNECTION_DATA_LENGTH", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_maxTxOctects = maxTxOctects;
            m_maxTxTime = maxTxTime;
        }

        /// <summary>
        /// Only Create calls this. All three words start null and are filled one by one.
        /// </summary>
        private BelmeRixCmdSetConnectionDataLength()
            : base("CMD_SET_CONNECTION_DATA_LENGTH", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads handle, octets and time words in sequence. The first failing step returns false,
        /// and the finally block then discards the partly filled object.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetConnectionDataLength obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdSetConnectionDataLength();

                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                {
                    return success;
                }

                // Reaching this step means index has already moved past the handle. A failure from
                // here on leaves it advanced; for example, a buffer with only two of the three
                // words returns false with index past both.
                success = BelmeRixWord.Create(data, ref index, out obj.m_maxTxOctects);
                if (!success)
                {
                    return success;
                }

                success = BelmeRixWord.Create(data, ref index, out obj.m_maxTxTime);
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
        /// Builds the payload from an empty array by appending handle, octets and time in that
        /// order, with index tracking the write offset. A null field throws at its GetBytes call.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_connectionHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_maxTxOctects.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_maxTxTime.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
