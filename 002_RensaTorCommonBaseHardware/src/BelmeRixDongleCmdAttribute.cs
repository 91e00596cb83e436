/*
 * Attribute that tags a command class with a hexadecimal opcode and the range of protocol versions
 * in which the command exists; an open-ended range marks the command as still active.
 */
using System;
using RensaTor.Common.Base.Logging;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Describes the command and the frame id this command is mapped to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BelmeRixDongleCmdAttribute : Attribute
    {
        #region -- member variables --

        private static readonly Version DEFAULT_INITIAL_VERSION = new Version("1.0");
        /// <summary>
        /// Sentinel meaning there is no last version; IsActive compares against it.
        /// </summary>
        public static readonly Version LATEST_VERSION = new Version(int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue);
        private Version m_lastProtocolVersion;

        #endregion -- member variables --

        #region -- properties --

        public ushort OpCode { get; private set; }

        public Version InitialProtocolVersion { get; private set; }

        public bool IsActive
        {
            get { return m_lastProtocolVersion.Equals(LATEST_VERSION); }
        }

        #endregion -- properties --

        #region -- ctors --

        /// <summary>
        /// Defaults are passed as strings and parsed again by the three-argument constructor.
        /// </summary>
        public BelmeRixDongleCmdAttribute(string opCodeStr)
            : this(opCodeStr, DEFAULT_INITIAL_VERSION.ToString(), LATEST_VERSION.ToString())
        {
        }

        public BelmeRixDongleCmdAttribute(string opCodeStr, string initialProtocolVersion)
            : this(opCodeStr, initialProtocolVersion, LATEST_VERSION.ToString())
        {
        }

        public BelmeRixDongleCmdAttribute(string opCodeStr, string initialProtocolVerion, string lastProtocolVersion)
        {
            // Parses the string as base 16, so "FE80" becomes 0xFE80. A non-hex string throws
            // FormatException and a value above FFFF throws OverflowException, both when the
            // attribute is constructed through reflection.
            OpCode = Convert.ToUInt16(opCodeStr, 16);
            InitialProtocolVersion = new Version(initialProtocolVerion);
            m_lastProtocolVersion = new Version(lastProtocolVersion);
        }

        #endregion -- Constructors ---

        /// <summary>
        /// Returns LATEST_VERSION for commands declared without a last version.
        /// </summary>
        public Version GetLastActiveInProtocolVersion()
        {
            return m_lastProtocolVersion;
        }

    }
}
