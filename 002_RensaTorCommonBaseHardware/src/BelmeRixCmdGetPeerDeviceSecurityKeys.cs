/*
 * Represents the "GAP" get-peer-device-security-keys command, whose payload is one device-handle
 * byte. Create reads that byte at the caller's index, and GetBytes writes it back. As a result, a
 * parsed command re-serializes to the same single field. The attributes give "FEA0", "1.2" and
 * timeout "5000".
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmdRequestTimeout("True", "5000")]
    [BelmeRixDongleCmd("FEA0", "1.2")]
    public class BelmeRixCmdGetPeerDeviceSecurityKeys : BelmeRixProtocolCmdBase
    {
        #region Member Declaration

        /// <summary>
        /// A one-byte BelmeRixByte handle and the command's only field. It is set by the public
        /// constructor or by Create.
        /// </summary>
        private BelmeRixByte m_deviceHandle;

        #endregion

        #region Properties

        public BelmeRixByte DeviceHandle { get { return m_deviceHandle; } }

        #endregion


        #region Constructor
        public BelmeRixCmdGetPeerDeviceSecurityKeys(BelmeRixByte deviceHandle)
            : base("CMD_GET_PEER_DEVICE_SECURITY_KEYS", "GAP")
        {
            m_deviceHandle = deviceHandle;
        }

        /// <summary>
        /// Only Create calls this. The handle remains null until parsing succeeds.
        /// </summary>
        private BelmeRixCmdGetPeerDeviceSecurityKeys()
            : base("CMD_GET_PEER_DEVICE_SECURITY_KEYS", "GAP")
        {
        
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Parses the device handle byte at data[index] and advances index past it. Any failed step
        /// or exception leaves obj null and returns false.
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetPeerDeviceSecurityKeys obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdGetPeerDeviceSecurityKeys();

                success = BelmeRixByte.Create(data, ref index, out obj.m_deviceHandle);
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
        /// Emits only the handle bytes into a fresh array. The handle must not be null, which holds
        /// after Create but not necessarily after the public constructor.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            Int32 index = 0;
            bytes = new byte[0];
            byte[] temp = null;
            
            m_deviceHandle.GetBytes(out temp);
            ArrayResizeAndCopy(temp, 0, ref bytes, ref index, temp.Length);
        }

        #endregion

    }
}
