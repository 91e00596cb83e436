using System;
using System.Text;
using System.IO;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// This class implements the protocol command/event definitions that are recognized
    ///   by the RensaTor BlueTooth Low Energy dongle.
    /// This class maps to command: CMD_GENERATE_BD_ADDR
    /// </summary>
    [BelmeRixDongleCmd("FE86", "1.0", "1.1")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdGenerateBdAddr_V1_0 : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BelmeRixCmdGenerateBdAddr_V1_0(Datatypes.BelmeRixByte bdAddrType)
            : base("CMD_GENERATE_BD_ADDR", "GAP")
        {
            // The value is stored as given, with no check on range or null; GetBytes later writes
            // whatever this holds.
            this.m_bdAddrType = bdAddrType;
        }

        /// <summary>
        /// For internal use only. Do not use.
        /// </summary>
        private BelmeRixCmdGenerateBdAddr_V1_0()
            : base("CMD_GENERATE_BD_ADDR", "GAP")
        {

        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixByte BdAddrType
        {
          get
          {
            return this.m_bdAddrType;
          }
        }

        /// <summary>
        /// Factory method to create class instance from bytes.
        /// </summary>
        /// <param name="data">byte stream</param>
        /// <param name="index">Pointer/index into byte stream. Will be updated after creation.</param>
        /// <param name="obj">The new class object, or 'null' on failure.</param>
        /// <returns>Success/Fail value</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGenerateBdAddr_V1_0 obj)
        {
            bool success = false;

            obj = null;

            try
            {
                // The object is built first so that the field Create calls below can write
                // straight into its fields through out.
                obj = new BelmeRixCmdGenerateBdAddr_V1_0();

                // Create reads this field from data at index and moves index past it. A failure
                // leaves index wherever that call left it.
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_bdAddrType);
                if (!success)
                {
                    // The finally block still runs on this early return and sets obj back to null,
                    // so a caller never receives a part-built object.
                    return success;
                }

                success = true;
            }
            catch (Exception)
            {
                // Any exception thrown while reading, such as a short array, is turned into a
                // false result instead of escaping to the caller.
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
        /// Returns byte stream for this object
        /// </summary>
        /// <param name="bytes">Byte stream</param>
        public override void GetBytes(out byte[] bytes)
        {
            int index = 0;
            // The buffer starts empty and grows as each field is appended, so its final length is
            // the sum of the field lengths.
            bytes = new byte[0];


            byte[] fieldBytes = null;

            m_bdAddrType.GetBytes(out fieldBytes);
            // This appends the field bytes at index and moves index forward by the same amount.
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);
        }

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixByte m_bdAddrType;

    }

}
