using System.IO;
using System.Text;
using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Command code and version, with a 5000 request timeout. The wire order is handle word, flag
    /// byte, key, then data.
    /// </summary>
    [BelmeRixDongleCmd("FE87", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdSetOOBData : BelmeRixProtocolCmdBase
    {
        #region Fields
        private BelmeRixWord m_connectionHandle;
        private BelmeRixByte m_oobFlag;
        private BelmeRixData<byte> m_oobKey;
        private BelmeRixData<byte> m_oobData;
        #endregion

        #region Constructor
        public BelmeRixCmdSetOOBData(BelmeRixWord connectionHandle, BelmeRixByte oobFlag, BelmeRixData<byte> oobKey, BelmeRixData<byte> oobData)
            : base("CMD_SET_OOB_DATA", "GAP")
        {

            m_connectionHandle = connectionHandle;
            m_oobFlag = oobFlag;
            m_oobKey = oobKey;
            m_oobData = oobData;

        }

        /// <summary>
        /// Only Create uses this constructor. All four fields are unset until parsing fills them.
        /// </summary>
        private BelmeRixCmdSetOOBData()
            : base("CMD_SET_OOB_DATA", "GAP")
        {
        }
        #endregion

        #region Class members
        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }
        public BelmeRixByte OobFlag
        {
            get { return m_oobFlag; }
        }
        public BelmeRixData<byte> OobKey
        {
            get { return m_oobKey; }
        }
        public BelmeRixData<byte> OobData
        {
            get { return m_oobData; }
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetOOBData obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdSetOOBData();
                // The word is read first. Each step moves index forward, so the reading order here
                // must match the appending order in GetBytes exactly.
                retVal = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_oobFlag);
                if (!retVal)
                {
                    return retVal;
                }
                // Key and data have the same type. Their boundary comes only from BelmeRixData's own
                // framing, so reordering or dropping one would shift the other.
                retVal = BelmeRixData<byte>.Create(data, ref index, out obj.m_oobKey);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = BelmeRixData<byte>.Create(data, ref index, out obj.m_oobData);
                if (!retVal)
                {
                    return retVal;
                }
                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            finally
            {
                // Any failed step or exception clears obj. index may be left partway through the
                // message.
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
            int index = 0;
            // Builds the bytes in the same four-field order Create parses. A null field throws an
            // exception that is not caught here.
            bytes = new byte[0];

            byte[] connectionHandle_bytes;
            m_connectionHandle.GetBytes(out connectionHandle_bytes);
            ArrayResizeAndCopy(connectionHandle_bytes, 0, ref bytes, ref index, connectionHandle_bytes.Length);

            byte[] oobFlag_bytes;
            m_oobFlag.GetBytes(out oobFlag_bytes);
            ArrayResizeAndCopy(oobFlag_bytes, 0, ref bytes, ref index, oobFlag_bytes.Length);

            byte[] oobKey_bytes;
            m_oobKey.GetBytes(out oobKey_bytes);
            ArrayResizeAndCopy(oobKey_bytes, 0, ref bytes, ref index, oobKey_bytes.Length);

            byte[] oobData_bytes;
            m_oobData.GetBytes(out oobData_bytes);
            // The data part is appended last, so its length sets the end of the payload.
            ArrayResizeAndCopy(oobData_bytes, 0, ref bytes, ref index, oobData_bytes.Length);
        }
        #endregion
    }
}
