/*
 * Carries the eight fields of a set-scan-parameters command, converting them to a byte payload
 * with GetBytes and back with the static Create. Both methods walk the fields in the same fixed
 * order: two bytes, two words, two bytes, a word and a final byte. The layout is therefore set by
 * that sequence and by the widths that BelmeRixByte and BelmeRixWord produce. Create reads from a
 * shared index that it advances field by field, and it hands back either a fully filled command or
 * null.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// The command code, version and timeout are attribute metadata on the type; this class does
    /// not read them itself.
    /// </summary>
    [BelmeRixDongleCmd("FE8B", "1.0")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdSetScanParameters : BelmeRixProtocolCmdBase
    {
        #region Fields
        /// <summary>
        /// Declaration order matches the constructor, Create and GetBytes. Bytes and words
        /// alternate, so swapping two neighbours of different type in only one method misaligns
        /// every later field.
        /// </summary>
        private BelmeRixByte m_scanProcedureType;
        private BelmeRixByte m_scanType;
        private BelmeRixWord m_scanInterval;
        private BelmeRixWord m_scanWindow;
        private BelmeRixByte m_localBDAddrType;
        private BelmeRixByte m_scanFilterPolicy;
        private BelmeRixWord m_scanTimeout;
        private BelmeRixByte m_duplicateFilterPolicy;
        #endregion

        #region Constructor
        /// <summary>
        /// Keeps the given arguments with no checks; all eight must be non-null before GetBytes
        /// runs.
        /// </summary>
        public BelmeRixCmdSetScanParameters(
            BelmeRixByte scanProcedureType,
            BelmeRixByte scanType,
            BelmeRixWord scanInterval,
            BelmeRixWord scanWindow,
            BelmeRixByte localBDAddrType,
            BelmeRixByte scanFilterPolicy,
            BelmeRixWord scanTimeout,
            BelmeRixByte duplicateFilterPolicy)
            : base("CMD_SET_SCAN_PARAMETERS", "GAP")
        {

            m_scanProcedureType = scanProcedureType;
            m_scanType = scanType;
            m_scanInterval = scanInterval;
            m_scanWindow = scanWindow;
            m_localBDAddrType = localBDAddrType;
            m_scanFilterPolicy = scanFilterPolicy;
            m_scanTimeout = scanTimeout;
            m_duplicateFilterPolicy = duplicateFilterPolicy;

        }

        /// <summary>
        /// Only Create uses this, filling the fields afterwards through out arguments.
        /// </summary>
        private BelmeRixCmdSetScanParameters()
            : base("CMD_SET_SCAN_PARAMETERS", "GAP")
        {
        }
        #endregion

        #region Class members
        /// <summary>
        /// Getters only; after construction or Create the fields are not reassigned.
        /// </summary>
        public BelmeRixByte ScanProcedureType
        {
            get { return m_scanProcedureType; }
        }
        public BelmeRixByte ScanType
        {
            get { return m_scanType; }
        }
        public BelmeRixWord ScanInterval
        {
            get { return m_scanInterval; }
        }
        public BelmeRixWord ScanWindow
        {
            get { return m_scanWindow; }
        }
        public BelmeRixByte LocalBDAddrType
        {
            get { return m_localBDAddrType; }
        }
        public BelmeRixByte ScanFilterPolicy
        {
            get { return m_scanFilterPolicy; }
        }
        public BelmeRixWord ScanTimeout
        {
            get { return m_scanTimeout; }
        }
        public BelmeRixByte DuplicateFilterPolicy
        {
            get { return m_duplicateFilterPolicy; }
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetScanParameters obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                // Reads start at the caller's index. If, for example, the data ends right after
                // the scan window, the address type read fails and obj comes back null. index
                // keeps whatever advance the first four reads made, since this method never
                // restores it.
                obj = new BelmeRixCmdSetScanParameters();
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_scanProcedureType);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_scanType);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_scanInterval);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_scanWindow);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_localBDAddrType);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_scanFilterPolicy);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_scanTimeout);
                if (!retVal)
                {
                    return retVal;
                }
                // This is the last field. Any byte after it is not consumed, and index then points
                // at it for whatever the caller parses next.
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_duplicateFilterPolicy);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = true;
            }
            catch (Exception)
            {
                // Exceptions from any field parser become a false result, so Create itself does
                // not throw for bad input.
                retVal = false;
            }
            finally
            {
                // Also runs after the early returns in try, clearing the partly built object.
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
            // The output starts empty and grows field by field; index, passed by ref, carries the
            // write position across the eight copies.
            int index = 0;
            bytes = new byte[0];

            byte[] scanProcedureType_bytes;
            m_scanProcedureType.GetBytes(out scanProcedureType_bytes);
            ArrayResizeAndCopy(scanProcedureType_bytes, 0, ref bytes, ref index, scanProcedureType_bytes.Length);

            byte[] scanType_bytes;
            m_scanType.GetBytes(out scanType_bytes);
            ArrayResizeAndCopy(scanType_bytes, 0, ref bytes, ref index, scanType_bytes.Length);

            byte[] scanInterval_bytes;
            m_scanInterval.GetBytes(out scanInterval_bytes);
            ArrayResizeAndCopy(scanInterval_bytes, 0, ref bytes, ref index, scanInterval_bytes.Length);

            byte[] scanWindow_bytes;
            m_scanWindow.GetBytes(out scanWindow_bytes);
            ArrayResizeAndCopy(scanWindow_bytes, 0, ref bytes, ref index, scanWindow_bytes.Length);

            byte[] localBDAddrType_bytes;
            m_localBDAddrType.GetBytes(out localBDAddrType_bytes);
            ArrayResizeAndCopy(localBDAddrType_bytes, 0, ref bytes, ref index, localBDAddrType_bytes.Length);

            byte[] scanFilterPolicy_bytes;
            m_scanFilterPolicy.GetBytes(out scanFilterPolicy_bytes);
            ArrayResizeAndCopy(scanFilterPolicy_bytes, 0, ref bytes, ref index, scanFilterPolicy_bytes.Length);

            // The timeout word sits between the scan filter policy byte and the duplicate filter
            // policy byte and must stay there to mirror Create.
            byte[] scanTimeout_bytes;
            m_scanTimeout.GetBytes(out scanTimeout_bytes);
            ArrayResizeAndCopy(scanTimeout_bytes, 0, ref bytes, ref index, scanTimeout_bytes.Length);

            byte[] duplicateFilterPolicy_bytes;
            m_duplicateFilterPolicy.GetBytes(out duplicateFilterPolicy_bytes);
            ArrayResizeAndCopy(duplicateFilterPolicy_bytes, 0, ref bytes, ref index, duplicateFilterPolicy_bytes.Length);
        }
        #endregion
    }
}
