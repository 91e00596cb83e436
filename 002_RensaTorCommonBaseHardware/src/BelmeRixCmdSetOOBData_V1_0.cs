using System;
using System.Text;
using System.IO;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// This class implements the protocol command/event definitions that are recognized
    ///   by the RensaTor BlueTooth Low Energy dongle.
    /// This class maps to command: CMD_SET_OOB_DATA
    /// </summary>
    [BelmeRixDongleCmd("FE87", "1.0", "1.1")]
    [BelmeRixDongleCmdRequestTimeout("True")]
    public class BelmeRixCmdSetOOBData_V1_0 : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BelmeRixCmdSetOOBData_V1_0(Datatypes.BelmeRixByte oobFlag, RensaTor.Common.Base.Datatypes.BelmeRixData<byte> oobKey, RensaTor.Common.Base.Datatypes.BelmeRixData<byte> oobData)
            : base("CMD_SET_OOB_DATA", "GAP")
        {
            // Fields are stored as given with no checks. GetBytes writes them in the order flag,
            // key, data.
            this.m_oobFlag = oobFlag;
            this.m_oobKey = oobKey;
            this.m_oobData = oobData;
        }

        /// <summary>
        /// For internal use only. Do not use.
        /// </summary>
        private BelmeRixCmdSetOOBData_V1_0()
            : base("CMD_SET_OOB_DATA", "GAP")
        {

        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public Datatypes.BelmeRixByte OobFlag
        {
          get
          {
            return this.m_oobFlag;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public RensaTor.Common.Base.Datatypes.BelmeRixData<byte> OobKey
        {
          get
          {
            return this.m_oobKey;
          }
        }

        /// <summary>
        /// Property accessor.
        /// </summary>
        public RensaTor.Common.Base.Datatypes.BelmeRixData<byte> OobData
        {
          get
          {
            return this.m_oobData;
          }
        }

        /// <summary>
        /// Factory method to create class instance from bytes.
        /// </summary>
        /// <param name="data">byte stream</param>
        /// <param name="index">Pointer/index into byte stream. Will be updated after creation.</param>
        /// <param name="obj">The new class object, or 'null' on failure.</param>
        /// <returns>Success/Fail value</returns>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetOOBData_V1_0 obj)
        {
            bool success = false;

            obj = null;

            try
            {
                // The object is built empty first so that each field Create can fill it through
                // out.
                obj = new BelmeRixCmdSetOOBData_V1_0();

                // Fields must be read in the same order that GetBytes writes them: flag, key,
                // data. Reordering either side would put every later field at the wrong offset.
                success = Datatypes.BelmeRixByte.Create(data, ref index, out obj.m_oobFlag);
                if (!success)
                {
                    return success;
                }
                // The key is read as a BelmeRixData<byte>, so its length depends on how that type
                // reads the stream, not on a fixed size set here.
                success = RensaTor.Common.Base.Datatypes.BelmeRixData<byte>.Create(data, ref index, out obj.m_oobKey);
                if (!success)
                {
                    return success;
                }
                // The data field starts at whatever index the key left behind. A wrong key length
                // therefore misplaces this field as well.
                success = RensaTor.Common.Base.Datatypes.BelmeRixData<byte>.Create(data, ref index, out obj.m_oobData);
                if (!success)
                {
                    // Each early return still passes through finally, which nulls obj on failure.
                    return success;
                }

                success = true;
            }
            catch (Exception)
            {
                // An exception from any field read turns into a false result with a null obj.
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
            bytes = new byte[0];


            byte[] fieldBytes = null;

            // Write order must match the read order in Create, or a round trip through bytes will
            // scramble the fields.
            m_oobFlag.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_oobKey.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);

            m_oobData.GetBytes(out fieldBytes);
            ArrayResizeAndCopy(fieldBytes, 0, ref bytes, ref index, fieldBytes.Length);
        }

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private Datatypes.BelmeRixByte m_oobFlag;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private RensaTor.Common.Base.Datatypes.BelmeRixData<byte> m_oobKey;

        /// <summary>
        /// Private field. Do not use.
        /// </summary>
        private RensaTor.Common.Base.Datatypes.BelmeRixData<byte> m_oobData;

    }

}
