/*
 * Holds the eleven fields of a set-connection-parameters command and converts them to and from a
 * flat byte array. A caller builds one through the public constructor and calls GetBytes to
 * produce the payload. The static Create rebuilds an instance by reading the same fields, in the
 * same order, from a byte array at a running index. Both methods walk the fields in declaration
 * order, so the wire layout is that sequence. Every field width comes from the BelmeRixWord,
 * BelmeRixByte and BelmeRixBdAddr types themselves. Both constructors pass the same name and group
 * strings to BelmeRixProtocolCmdBase.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// The command code and version string here, with the timeout attribute below, are carried on
    /// the type as metadata; nothing in this class reads them.
    /// </summary>
    [BelmeRixDongleCmd("FE89", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdSetConnectionParameters : BelmeRixProtocolCmdBase
    {
        #region Fields
        /// <summary>
        /// Create and GetBytes read and write the fields in this same order, so moving a field here
        /// without moving it in both methods changes the layout on one side only.
        /// </summary>
        private BelmeRixWord m_connectionScanInterval;
        private BelmeRixWord m_connectionScanWindow;
        private BelmeRixByte m_initiatorFilterPolicy;
        private BelmeRixBdAddr m_peerBdAddr;
        private BelmeRixByte m_localBDAddrType;
        private BelmeRixWord m_connectionIntervalMin;
        private BelmeRixWord m_connectionIntervalMax;
        private BelmeRixWord m_slaveLatency;
        private BelmeRixWord m_supervisionTimeout;
        private BelmeRixWord m_minimumCeLength;
        private BelmeRixWord m_maximumCeLength;
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the arguments as given, without null or range checks. Each one must be non-null
        /// before GetBytes, which calls GetBytes on every field and would throw a
        /// NullReferenceException on a null one.
        /// </summary>
        public BelmeRixCmdSetConnectionParameters(
            BelmeRixWord connectionScanInterval,
            BelmeRixWord connectionScanWindow,
            BelmeRixByte initiatorFilterPolicy,
            BelmeRixBdAddr peerBdAddr,
            BelmeRixByte localBDAddrType,
            BelmeRixWord connectionIntervalMin,
            BelmeRixWord connectionIntervalMax,
            BelmeRixWord slaveLatency,
            BelmeRixWord supervisionTimeout,
            BelmeRixWord minimumCeLength,
            BelmeRixWord maximumCeLength)
            : base("CMD_SET_CONNECTION_PARAMETERS", "GAP")
        {

            m_connectionScanInterval = connectionScanInterval;
            m_connectionScanWindow = connectionScanWindow;
            m_initiatorFilterPolicy = initiatorFilterPolicy;
            m_peerBdAddr = peerBdAddr;
            m_localBDAddrType = localBDAddrType;
            m_connectionIntervalMin = connectionIntervalMin;
            m_connectionIntervalMax = connectionIntervalMax;
            m_slaveLatency = slaveLatency;
            m_supervisionTimeout = supervisionTimeout;
            m_minimumCeLength = minimumCeLength;
            m_maximumCeLength = maximumCeLength;

        }

        /// <summary>
        /// Used only by Create, which fills the fields one by one through out arguments. It passes
        /// the same base strings as the public constructor, so a parsed command carries the same
        /// name and group.
        /// </summary>
        private BelmeRixCmdSetConnectionParameters()
            : base("CMD_SET_CONNECTION_PARAMETERS", "GAP")
        {
        }
        #endregion

        #region Class members
        /// <summary>
        /// Read-only accessors. The fields are set only by the constructors or by Create, so a
        /// returned command does not change afterwards.
        /// </summary>
        public BelmeRixWord ConnectionScanInterval
        {
            get { return m_connectionScanInterval; }
        }
        public BelmeRixWord ConnectionScanWindow
        {
            get { return m_connectionScanWindow; }
        }
        public BelmeRixByte InitiatorFilterPolicy
        {
            get { return m_initiatorFilterPolicy; }
        }
        public BelmeRixBdAddr PeerBdAddr
        {
            get { return m_peerBdAddr; }
        }
        public BelmeRixByte LocalBDAddrType
        {
            get { return m_localBDAddrType; }
        }
        public BelmeRixWord ConnectionIntervalMin
        {
            get { return m_connectionIntervalMin; }
        }
        public BelmeRixWord ConnectionIntervalMax
        {
            get { return m_connectionIntervalMax; }
        }
        public BelmeRixWord SlaveLatency
        {
            get { return m_slaveLatency; }
        }
        public BelmeRixWord SupervisionTimeout
        {
            get { return m_supervisionTimeout; }
        }
        public BelmeRixWord MinimumCeLength
        {
            get { return m_minimumCeLength; }
        }
        public BelmeRixWord MaximumCeLength
        {
            get { return m_maximumCeLength; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates the object from a byte array.
        /// </summary>
        /// <param name="data">
        /// Byte array that contains the object.
        /// </param>
        /// <param name="index">
        /// index where in to the stream of bytes the object is positioned.
        /// It will contain the index of the next byte to parse, unless we hit an exception.
        /// </param>
        /// <param name="obj">
        /// Parameter that will contain the new object.
        /// </param>
        /// <returns>
        /// Returns true if the creation has been successful.
        /// </returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetConnectionParameters obj)
        {
            // Starts false so that any early return or exception leaves the finally block to clear
            // obj.
            bool retVal = false;
            obj = null;
            try
            {
                // Each field is read at the current index, which carries over from one read to the
                // next. For example, if the data holds the two scan words and then ends, reading
                // the filter policy byte fails, and Create returns false with obj null. This
                // method never resets index, so any advance made by the two word reads remains; a
                // caller that wants to retry must save and restore index itself.
                obj = new BelmeRixCmdSetConnectionParameters();
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionScanInterval);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionScanWindow);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_initiatorFilterPolicy);
                if (!retVal)
                {
                    return retVal;
                }
                // This field is the address, which sits between two byte fields. Its width comes
                // from BelmeRixBdAddr, so a change there moves every later offset.
                retVal = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBdAddr);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_localBDAddrType);
                if (!retVal)
                {
                    return retVal;
                }
                // The connection interval, latency, timeout and CE length words pass through as
                // given. There is no check here that the minimum is at most the maximum, or of any
                // other range.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMin);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionIntervalMax);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_slaveLatency);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_supervisionTimeout);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_minimumCeLength);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_maximumCeLength);
                if (!retVal)
                {
                    return retVal;
                }
                // Reached only after all eleven reads succeed.
                retVal = true;
            }
            catch (Exception)
            {
                // An exception from any field parser is turned into a false result instead of
                // escaping.
                retVal = false;
            }
            finally
            {
                // Runs on every exit, including the early returns inside try, so a partly filled
                // object is never handed back.
                if (false == retVal)
                {
                    obj = null;
                }
            }

            return retVal;
        }
        /// <summary>
        /// Get Bytes.
        /// </summary>
        /// <value>
        /// byte array.
        /// </value>
        public override void GetBytes(out byte[] bytes)
        {
            // index tracks the write position and is passed by ref to every ArrayResizeAndCopy
            // call, so each field's position follows from the ones before it, starting from an
            // empty array.
            int index = 0;
            bytes = new byte[0];

            byte[] connectionScanInterval_bytes;
            m_connectionScanInterval.GetBytes(out connectionScanInterval_bytes);
            ArrayResizeAndCopy(connectionScanInterval_bytes, 0, ref bytes, ref index, connectionScanInterval_bytes.Length);

            byte[] connectionScanWindow_bytes;
            m_connectionScanWindow.GetBytes(out connectionScanWindow_bytes);
            ArrayResizeAndCopy(connectionScanWindow_bytes, 0, ref bytes, ref index, connectionScanWindow_bytes.Length);

            byte[] initiatorFilterPolicy_bytes;
            m_initiatorFilterPolicy.GetBytes(out initiatorFilterPolicy_bytes);
            ArrayResizeAndCopy(initiatorFilterPolicy_bytes, 0, ref bytes, ref index, initiatorFilterPolicy_bytes.Length);

            // The peer address is copied at whatever length BelmeRixBdAddr emits. It is not padded or
            // checked.
            byte[] peerBdAddr_bytes;
            m_peerBdAddr.GetBytes(out peerBdAddr_bytes);
            ArrayResizeAndCopy(peerBdAddr_bytes, 0, ref bytes, ref index, peerBdAddr_bytes.Length);

            byte[] localBDAddrType_bytes;
            m_localBDAddrType.GetBytes(out localBDAddrType_bytes);
            ArrayResizeAndCopy(localBDAddrType_bytes, 0, ref bytes, ref index, localBDAddrType_bytes.Length);

            byte[] connectionIntervalMin_bytes;
            m_connectionIntervalMin.GetBytes(out connectionIntervalMin_bytes);
            ArrayResizeAndCopy(connectionIntervalMin_bytes, 0, ref bytes, ref index, connectionIntervalMin_bytes.Length);

            byte[] connectionIntervalMax_bytes;
            m_connectionIntervalMax.GetBytes(out connectionIntervalMax_bytes);
            ArrayResizeAndCopy(connectionIntervalMax_bytes, 0, ref bytes, ref index, connectionIntervalMax_bytes.Length);

            byte[] slaveLatency_bytes;
            m_slaveLatency.GetBytes(out slaveLatency_bytes);
            ArrayResizeAndCopy(slaveLatency_bytes, 0, ref bytes, ref index, slaveLatency_bytes.Length);

            byte[] supervisionTimeout_bytes;
            m_supervisionTimeout.GetBytes(out supervisionTimeout_bytes);
            ArrayResizeAndCopy(supervisionTimeout_bytes, 0, ref bytes, ref index, supervisionTimeout_bytes.Length);

            byte[] minimumCeLength_bytes;
            m_minimumCeLength.GetBytes(out minimumCeLength_bytes);
            ArrayResizeAndCopy(minimumCeLength_bytes, 0, ref bytes, ref index, minimumCeLength_bytes.Length);

            byte[] maximumCeLength_bytes;
            m_maximumCeLength.GetBytes(out maximumCeLength_bytes);
            // The write order must stay identical to the read order in Create, ending with the
            // maximum CE length.
            ArrayResizeAndCopy(maximumCeLength_bytes, 0, ref bytes, ref index, maximumCeLength_bytes.Length);
        }
        #endregion
    }
}
