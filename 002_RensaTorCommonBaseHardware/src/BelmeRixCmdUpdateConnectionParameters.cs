/*
 * Represents the "GAP" update-connection-parameters command as five words. In order they are
 * connection handle, minimum interval, maximum interval, slave latency and supervision timeout.
 * Create reads them in that sequence from a buffer at the caller's index. GetBytes writes them in
 * the same sequence, so a parsed command serializes back to the same field order. Nothing here
 * checks relations between the values, such as minimum against maximum. The attributes give
 * "FE9C", "1.0" and timeout "5000".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE9C", "1.0")]
    public class BelmeRixCmdUpdateConnectionParameters : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// The first of the five words. It is followed by the interval minimum, interval maximum,
        /// latency and timeout, and that order is shared by Create and GetBytes.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        /// <summary>
        /// Stored as given. No comparison with m_connectionIntervalMax is made anywhere in this
        /// class.
        /// </summary>
        private BelmeRixWord m_connectionIntervalMin;
        private BelmeRixWord m_connectionIntervalMax;
        private BelmeRixWord m_slaveLatency;
        private BelmeRixWord m_supervisionTimeout;

        #endregion

        #region Properties

        public BelmeRixWord ConnectionHandle { get { return m_connectionHandle; } }
        public BelmeRixWord ConnectionIntervalMin { get { return m_connectionIntervalMin; } }
        public BelmeRixWord ConnectionIntervalMax { get { return m_connectionIntervalMax; } }
        public BelmeRixWord SlaveLatency { get { return m_slaveLatency; } }
        public BelmeRixWord SupervisionTimeout { get { return m_supervisionTimeout; } }

        #endregion


        #region Constructor
        /// <summary>
        /// Assigns all five words without validation. Null arguments are accepted here and only
        /// fail later in GetBytes.
        /// </summary>
        public BelmeRixCmdUpdateConnectionParameters(BelmeRixWord connectionHandle, BelmeRixWord connectionIntervalMin, BelmeRixWord connectionIntervalMax, BelmeRixWord slaveLatency,
            BelmeRixWord supervisionTimeout)
            : base("CMD_UPDATE_CONNECTION_PARAMETERS", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_connectionIntervalMin = connectionIntervalMin;
            m_connectionIntervalMax = connectionIntervalMax;
            m_slaveLatency = slaveLatency;
            m_supervisionTimeout = supervisionTimeout;
        }

        /// <summary>
        /// Used only by Create. All five fields start null and are filled step by step during
        /// parsing.
        /// </summary>
        private BelmeRixCmdUpdateConnectionParameters()
            : base("CMD_UPDATE_CONNECTION_PARAMETERS", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the five words one after another at data[index]. The first false result stops
        /// parsing, and the finally block then replaces obj with null.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdUpdateConnectionParameters obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdUpdateConnectionParameters();

                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                {
                    return success;
                }

                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMin);
                if (!success)
                {
                    return success;
                }

                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMax);
                if (!success)
                {
                    return success;
                }

                // By this step index has moved past three words. A failure here returns false with
                // index still advanced by those three; the caller must keep its own starting value
                // to retry.
                success = BelmeRixWord.Create(data, ref index, out obj.m_slaveLatency);
                if (!success)
                {
                    return success;
                }

                success = BelmeRixWord.Create(data, ref index, out obj.m_supervisionTimeout);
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
        /// Appends the five words to an empty array in the same order Create reads them, with index
        /// as the running write offset. The first null field throws at its GetBytes call, and
        /// nothing is returned for it.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_connectionHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_connectionIntervalMin.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_connectionIntervalMax.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_slaveLatency.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
            
            m_supervisionTimeout.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
