using System.IO;
using System.Text;
using System.Xml.Serialization;
using RensaTor.Common.Base.Datatypes;
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Command code and version, with a 5000 request timeout. The payload is the address-type byte
    /// followed by the irk data, in that order.
    /// </summary>
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FE86", "1.2")]
    public class BelmeRixCmdGenerateBdAddr : BelmeRixProtocolCmdBase
    {
        #region Fields
        private BelmeRixByte m_bdAddrType;
        private BelmeRixData<byte> m_irk;
        #endregion

        #region Constructor
        public BelmeRixCmdGenerateBdAddr(BelmeRixByte bdAddrType, BelmeRixData<byte> irk)
            : base("CMD_GENERATE_BD_ADDR", "GAP")
        {

            m_bdAddrType = bdAddrType;
            m_irk = irk;

        }

        /// <summary>
        /// Only Create uses this constructor. Both fields stay null until parsing fills them.
        /// </summary>
        private BelmeRixCmdGenerateBdAddr()
            : base("CMD_GENERATE_BD_ADDR", "GAP")
        {
        }
        #endregion

        #region Class members
        public BelmeRixByte BdAddrType
        {
            get { return m_bdAddrType; }
        }
        public BelmeRixData<byte> Irk
        {
            get { return m_irk; }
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
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGenerateBdAddr obj)
        {
            bool retVal = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGenerateBdAddr();
                // The order must match GetBytes: the type byte first, then the irk. Swapping them
                // would misread every later byte.
                retVal = BelmeRixByte.Create(data, ref index, out obj.m_bdAddrType);
                if (!retVal)
                {
                    return retVal;
                }
                // BelmeRixData decides for itself how many bytes it takes. If this step fails, the
                // type byte is already consumed and obj is discarded.
                retVal = BelmeRixData<byte>.Create(data, ref index, out obj.m_irk);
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
                // Any failed step or exception leaves obj null, so callers see all or nothing.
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
            // Fields are appended in the same order Create reads them. A null field throws here.
            bytes = new byte[0];

            byte[] bdAddrType_bytes;
            m_bdAddrType.GetBytes(out bdAddrType_bytes);
            ArrayResizeAndCopy(bdAddrType_bytes, 0, ref bytes, ref index, bdAddrType_bytes.Length);

            byte[] irk_bytes;
            m_irk.GetBytes(out irk_bytes);
            ArrayResizeAndCopy(irk_bytes, 0, ref bytes, ref index, irk_bytes.Length);
        }
        #endregion
    }
}
