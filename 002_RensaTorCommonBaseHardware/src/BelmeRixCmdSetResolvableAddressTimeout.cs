/*
 * Represents a GAP command whose one parameter is a word-sized address regeneration timeout in
 * seconds, and converts it to and from bytes. Create reads the word at the given index, and
 * GetBytes writes it back. The payload is the word alone.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEB0", "1.2")]
    public class BelmeRixCmdSetResolvableAddressTimeout : BelmeRixProtocolCmdBase
    {
        #region Private members
        /// <summary>
        /// Stored and serialized as given. Nothing here checks the 1 to 65535 range described in
        /// the constructor documentation, so a value of 0 would be written unchanged.
        /// </summary>
        private BelmeRixWord m_timeoutInSeconds;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timeoutInSeconds">Time between the resolvable address regeneration in seconds.<para>(BelmeRixWord)<p> <p>Range: 1-65535 sec.<p></para></param>
        public BelmeRixCmdSetResolvableAddressTimeout(BelmeRixWord timeoutInSeconds) : 
            base("CMD_SET_RESOLVABLE_ADDRESS_TIMEOUT", "GAP")
        {
            m_timeoutInSeconds = timeoutInSeconds;
        }
		
		private BelmeRixCmdSetResolvableAddressTimeout() : 
            base("CMD_SET_RESOLVABLE_ADDRESS_TIMEOUT", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixCmdSetResolvableAddressTimeout specific properties
        /// <summary>
        /// Time between the resolvable address regeneration in seconds.
        /// </summary>
        public BelmeRixWord TimeoutInSeconds
        {
            get { return m_timeoutInSeconds; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdSetResolvableAddressTimeout obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdSetResolvableAddressTimeout();
                // The word parser moves index past the word. On failure or an exception, obj ends
                // up null and index is not reset here.
                success = BelmeRixWord.Create(data, ref index, out obj.m_timeoutInSeconds);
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
            // Starts empty and receives only the word's bytes, so the output length is the word's
            // serialized size.
            bytes = new byte[0];
            byte[] tmpArr;

            m_timeoutInSeconds.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
