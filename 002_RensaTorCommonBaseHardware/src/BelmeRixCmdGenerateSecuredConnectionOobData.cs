/*
 * Represents a GAP command whose only parameter is a random value block, and converts it to and
 * from bytes. Create reads that one field at the given index, and GetBytes writes it back
 * unchanged. The payload is therefore exactly the field's own serialized bytes.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("FEB4", "1.2")]
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdGenerateSecuredConnectionOobData : BelmeRixProtocolCmdBase
    {
        #region Private members
        /// <summary>
        /// Kept as passed to the constructor. No length is checked here, so the payload size is
        /// whatever this value serializes to.
        /// </summary>
        private BelmeRixData<Byte> m_rand;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rand">Random number<para>(BelmeRixData<Byte>)<p> <p>16-byte random number used to produce random address<p></para></param>
        public BelmeRixCmdGenerateSecuredConnectionOobData(BelmeRixData<Byte> rand) : base("CMD_GENERATE_SECURED_CONNECTION_OOB_DATA", "GAP")
        {
            m_rand = rand;
        }
        private BelmeRixCmdGenerateSecuredConnectionOobData() : base("CMD_GENERATE_SECURED_CONNECTION_OOB_DATA", "GAP")
        {
        }
        #endregion

        #region Public BelmeRixCmdGenerateSecuredConnectionOobData specific properties
        /// <summary>
        /// Random number
        /// </summary>
        public BelmeRixData<Byte> Rand
        {
            get { return m_rand; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdGenerateSecuredConnectionOobData obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdGenerateSecuredConnectionOobData();
                // The data parser moves index past the bytes it consumed. If it fails or throws,
                // obj is set to null in the finally block, and index is not reset here.
                success = BelmeRixData<Byte>.Create(data, ref index, out obj.m_rand);
                if (!success)
                    return success;
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                if (!success)
                    obj = null;
            }
            return success;
        }

        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            // Starts from an empty array. The single field's bytes are appended at arrIndex 0, so
            // the result equals that field's own serialization.
            bytes = new byte[0];
            byte[] tmpArr;

            m_rand.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
