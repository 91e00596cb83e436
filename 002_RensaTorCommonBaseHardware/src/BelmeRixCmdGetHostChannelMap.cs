/*
 * Represents the get-host-channel-map command as a single connection-handle word. It is the only
 * command in this set registered under the "General" group rather than "GAP". Create parses the
 * handle at the caller's index, and GetBytes emits just that word, so the two methods share one
 * layout.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA3", "1.2")]
    public class BelmeRixCmdGetHostChannelMap : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// Identifies the connection the request is about. It is the whole payload and the only
        /// thing that Create reads or GetBytes writes.
        /// </summary>
        private BelmeRixWord m_connectionHandle;

        #endregion

        #region Properties

        public BelmeRixWord ConnectionHandle { get { return m_connectionHandle; } }

        #endregion


        #region Constructor
        public BelmeRixCmdGetHostChannelMap(BelmeRixWord connectionHandle)
            : base("CMD_GET_HOST_CHANNEL_MAP", "General")
        {
            m_connectionHandle = connectionHandle;
        }

        /// <summary>
        /// Used only by Create. The handle stays null until BelmeRixWord.Create fills it.
        /// </summary>
        private BelmeRixCmdGetHostChannelMap()
            : base("CMD_GET_HOST_CHANNEL_MAP", "General")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses one word at data[index] and advances index past it. Failure or an exception
        /// yields false with obj null, because the finally block clears it even after the early
        /// return.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetHostChannelMap obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdGetHostChannelMap();

                success = BelmeRixWord.Create(data, ref index, out obj.m_connectionHandle);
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
        /// The output is exactly the handle's bytes. The handle must be non-null, which the public
        /// constructor does not ensure.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_connectionHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
