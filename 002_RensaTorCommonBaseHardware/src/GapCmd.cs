/*
 * Defines three GAP protocol commands for the dongle: setting the device IO capabilities, getting
 * them, and reading the local Bluetooth device address. Each is tagged with its opcode, its first
 * protocol version and a 5000 ms request timeout. Each class builds itself from a byte buffer
 * through a static Create, which reads its parameters at a ref index and returns false with a null
 * object on any failure. The two commands with a parameter override GetBytes to serialize just
 * that one field; the get command has no parameters and keeps the base serialization.
 */
using System;
using System.Text;
using RensaTor.Common.Base.Datatypes;
using RensaTor.Common.Base.Datatypes.GapDatatypes;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// No last version is given, so the command counts as active; the timeout attribute enables a
    /// 5000 ms timeout.
    /// </summary>
    [BelmeRixDongleCmd("FE80", "1.0"), BelmeRixDongleCmdRequestTimeout("True","5000")]
    public class BelmeRixCmdSetDeviceIoCapabilities : BelmeRixProtocolCmdBase
    {
        #region Members

        /// <summary>
        /// Filled either by the public constructor or directly by Create through its out argument.
        /// </summary>
        private BelmeRixByte m_ioCapabilities;

        #endregion

        #region Constructors

        public BelmeRixCmdSetDeviceIoCapabilities(BelmeRixByte ioCapabilities)
            : base("CMD_SET_DEVICE_IO_CAPABILITIES", "GAP")
        {
            m_ioCapabilities = ioCapabilities;
        }

        /// <summary>
        /// Parameterless form used only by Create, which fills the field afterwards.
        /// </summary>
        private BelmeRixCmdSetDeviceIoCapabilities()
            : base("CMD_SET_DEVICE_IO_CAPABILITIES", "GAP")
        {
        }
       
        #endregion

        #region Properties
        
        public BelmeRixByte IoCapabilities
        {
            get
            {
                return m_ioCapabilities;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Utility method to create a structure of type BelmeRixCmdSetDeviceIoCapabilities from a byte stream message buffer
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdSetDeviceIoCapabilities obj)
        {
            bool success = false;
            obj = null;

            try
            {
                obj = new BelmeRixCmdSetDeviceIoCapabilities();

                // Passes index by ref, so whatever position BelmeRixByte.Create leaves becomes the
                // caller's position after this call.
                success = BelmeRixByte.Create(data, ref index, out obj.m_ioCapabilities);
                if (!success)
                {
                    // This early return still runs the finally block, which clears obj because
                    // success is false.
                    return success;
                }

                success = true;
            }
            catch(Exception)
            {
                success = false;
            }
            finally
            {
                // Ensures callers never receive a partly built command alongside a false result.
                if (!success)
                {
                    obj = null;
                }
            }

            return success;
        }
        #endregion

        #region BelmeRixCmdBase Member functions
        /// <summary>
        /// Structure of command to PacketBytes
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            //
            // initialize the output byte array length
            //
            int resultByteIndex = 0;
            // Starts empty and is passed by ref to ArrayResizeAndCopy together with
            // resultByteIndex 0. The only bytes given to it are the IO capabilities field, with no
            // opcode or header added here.
            bytes = new byte[0];

            //
            // Serialize the Io Capabilities
            //
            byte[] ioCapabilitiesBytes = null;
            m_ioCapabilities.GetBytes(out ioCapabilitiesBytes);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(ioCapabilitiesBytes, 0, ref bytes, ref resultByteIndex, ioCapabilitiesBytes.Length);
        }
        #endregion
    }

    /// <summary>
    /// Has no parameters and no GetBytes override.
    /// </summary>
    [BelmeRixDongleCmd("FE81", "1.0"), BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdGetDeviceIoCapabilities : BelmeRixProtocolCmdBase
    {
        #region Constructors

        public BelmeRixCmdGetDeviceIoCapabilities()
            : base("CMD_GET_DEVICE_IO_CAPABILITIES", "GAP")
        {
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Utility method to create a structure of type BelmeRixCmdGetDeviceIoCapabilities from a byte stream message buffer
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetDeviceIoCapabilities obj)
        {
            // Reads nothing from data and leaves index unchanged, so it fails only if the
            // constructor throws.
            bool success = false;

            obj = null;

            try
            {
                obj = new BelmeRixCmdGetDeviceIoCapabilities();

                success = true;
            }
            catch(Exception)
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
        #endregion
    }

    /// <summary>
    /// Takes the address type as its single parameter and follows the same Create and GetBytes
    /// pattern as the set IO capabilities command.
    /// </summary>
    [BelmeRixDongleCmd("FE82", "1.0"), BelmeRixDongleCmdRequestTimeout("True", "5000")]
    public class BelmeRixCmdGetLocalBDAddr : BelmeRixProtocolCmdBase
    {
		#region Members

        private BelmeRixByte m_localBDAddrType;

        #endregion

        #region Constructors

        public BelmeRixCmdGetLocalBDAddr(BelmeRixByte localBDAddrType) : base("CMD_GET_BLUETOOTH_DEVICE_ADDRESS", "GAP")
        {
            m_localBDAddrType = localBDAddrType;
        }

        private BelmeRixCmdGetLocalBDAddr() : base("CMD_GET_BLUETOOTH_DEVICE_ADDRESS", "GAP")
        {
        }

        #endregion

        #region Properties

        public BelmeRixByte LocalBDAddrType
        {
            get 
            {
                return m_localBDAddrType;
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Utility method to create a structure of type BelmeRixCmdGetLocalBDAddr from a byte stream message buffer
        /// </summary>
        public static bool Create(byte[] data, ref int index, out BelmeRixCmdGetLocalBDAddr obj)
        {
            bool success = false;

            obj = null;

            try
            {
                obj = new BelmeRixCmdGetLocalBDAddr();

                // A failed read returns false, and the finally block then discards obj.
                success = BelmeRixByte.Create(data, ref index, out obj.m_localBDAddrType);
                if (!success)
                {
                    return success;
                }

                success = true;
            }
            catch(Exception)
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
        #endregion

        #region BelmeRixCmdBase Member functions
       /// <summary>
        /// Structure of the command to bytes
        /// </summary>
        public override void GetBytes( out byte[] bytes )
        {
            //
            // initialize the output byte array length
            //
            int resultByteIndex = 0;
            // Same layout as the IO capabilities command: the output holds only the address type
            // field's bytes.
            bytes = new byte[0];

            //
            // Serialize the local BD address type
            //
            byte[] localBDAddrTypeBytes = null;
            m_localBDAddrType.GetBytes(out localBDAddrTypeBytes);
            BelmeRixProtocolCmdBase.ArrayResizeAndCopy(localBDAddrTypeBytes, 0, ref bytes, ref resultByteIndex, localBDAddrTypeBytes.Length);
        }
        #endregion
    }
}
