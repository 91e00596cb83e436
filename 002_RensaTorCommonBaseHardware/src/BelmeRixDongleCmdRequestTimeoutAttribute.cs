using System;
using RensaTor.Common.Base.Logging;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Attribute for a command to have request timeout enabled or not enbled and if enabled what
    /// is timeout period in milli seconds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BelmeRixDongleCmdRequestTimeoutAttribute : Attribute
    {
        #region -- member variables --

        /// <summary>
        /// Used when a command enables timeouts without giving a period.
        /// </summary>
        private const int DEFAULT_REQUEST_TIMEOUT_IN_MS = 1000; // by default 1000ms response timeout.
        private bool m_timeOutEnabled;
        private int m_timeOut;

        #endregion -- member variables --

        #region -- properties --

        public bool RequestTimeOutEnabled { get { return m_timeOutEnabled; } }

        public int RequestTimeOut { get { return m_timeOut; } }

        #endregion -- properties --

        #region -- ctors --

        public BelmeRixDongleCmdRequestTimeoutAttribute(string timeoutEnabled)
        {
            // bool.Parse accepts "True" or "False" in any case and throws for anything else. When
            // disabled, RequestTimeOut stays 0.
            m_timeOutEnabled = bool.Parse(timeoutEnabled);
            if (m_timeOutEnabled)
                m_timeOut = DEFAULT_REQUEST_TIMEOUT_IN_MS;
        }

        public BelmeRixDongleCmdRequestTimeoutAttribute(string timeoutEnabled, string timeoutMilliSeconds)
        {
            m_timeOutEnabled = bool.Parse(timeoutEnabled);
            if (m_timeOutEnabled)
            {
                m_timeOut = int.Parse(timeoutMilliSeconds);
                // A negative period disables the timeout instead of failing, while zero stays
                // enabled. E.g. ("True", "5000") gives an enabled 5000 ms timeout. int.Parse
                // throws for non-numeric text.
                if (m_timeOut < 0) m_timeOutEnabled = false;
            }
        }

        #endregion -- ctors --
    }
}
