using System;
using RensaTor.Common.Base;

namespace RensaTor.DongleCommunicator.API
{
    /// <summary>
    /// Talks to one dongle over its open serial port, which it owns and closes on Dispose.
    /// </summary>
    public class RensaTorDongleCommunicator : IDisposable
    {
        #region -- member variables --

        private readonly CySerialPort m_port;

        #endregion -- member variables --

        #region -- ctors --

        internal RensaTorDongleCommunicator(CySerialPort port)
        {
            m_port = port;
        }

        #endregion -- ctors --

        #region -- properties --

        internal bool IsOpen
        {
            get { return m_port.IsOpen; }
        }

        #endregion -- properties --

        #region -- IDisposable --

        public void Dispose()
        {
            m_port.Close();
        }

        #endregion -- IDisposable --
    }
}
