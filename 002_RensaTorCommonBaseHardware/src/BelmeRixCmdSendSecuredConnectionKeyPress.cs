/*
 * Represents a GAP command that carries a connection handle followed by one notification byte, and
 * converts it to and from bytes. Create reads the word first and then the byte. GetBytes writes
 * them in the same order, so a round trip keeps the layout. If the order in one method changes,
 * the other must change with it.
 */
using System;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEB3", "1.2")]
    public class BelmeRixCmdSendSecuredConnectionKeyPress : BelmeRixProtocolCmdBase
    {
        #region Private members
        /// <summary>
        /// Serialized first, ahead of m_keyPressNotification.
        /// </summary>
        private BelmeRixWord m_connectionHandle;
        private BelmeRixByte m_keyPressNotification;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionHandle">Handle identifying the connection<para>(BelmeRixWord)<p> <p>Connection handle<p></para></param>
        /// <param name="keyPressNotification">Notification flags<para>(BelmeRixByte)<p> <p>Notification flags<p></para></param>
        public BelmeRixCmdSendSecuredConnectionKeyPress(BelmeRixWord connectionHandle, BelmeRixByte keyPressNotification) : 
            base("CMD_SEND_SECURED_CONNECTION_KEY_PRESS", "GAP")
        {
            m_connectionHandle = connectionHandle;
            m_keyPressNotification = keyPressNotification;
        }
		
		private BelmeRixCmdSendSecuredConnectionKeyPress() : 
            base("CMD_SEND_SECURED_CONNECTION_KEY_PRESS", "GAP") 
        {
        }
        #endregion

        #region Public BelmeRixCmdSendSecuredConnectionKeyPress specific properties
        /// <summary>
        /// Connection handle
        /// </summary>
        public BelmeRixWord ConnectionHandle
        {
            get { return m_connectionHandle; }
        }
        /// <summary>
        /// Notification flags
        /// </summary>
        public BelmeRixByte KeyPressNotification
        {
            get { return m_keyPressNotification; }
        }
        #endregion

        public static bool Create(Byte[] data, ref Int32 index, out BelmeRixCmdSendSecuredConnectionKeyPress obj)
        {
            var success = false;
            obj = null;
            try
            {
                obj = new BelmeRixCmdSendSecuredConnectionKeyPress();
                // Runs first, so the word is read from the original index. The byte is then read
                // from wherever the word parser left index.
                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
                if (!success)
                    return success;
                // Skipped if the word failed. In that case index reflects only the word parser's
                // progress.
                success = BelmeRixByte.Create(data, ref index, out obj.m_keyPressNotification);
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
                // Clears obj whenever success is false, so callers never see a half-filled
                // command.
                if (!success)
                    obj = null;
            }
            return success;
        }

        public override void GetBytes(out byte[] bytes)
        {
            var arrIndex = 0;
            bytes = new byte[0];
            byte[] tmpArr;

            // The word's bytes go first, then the notification byte after them, matching the read
            // order in Create.
            m_connectionHandle.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
            m_keyPressNotification.GetBytes(out tmpArr);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(tmpArr, 0, ref bytes, ref arrIndex, tmpArr.Length);
        }
    }
}
