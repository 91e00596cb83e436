using System;
using System.Collections.Generic;
using RensaTor.Common.Base;

namespace RensaTor.DongleCommunicator.API
{
    /// <summary>
    /// Hands out one communicator for each dongle port.
    /// </summary>
    public class RensaTorDongleMgr
    {
        #region -- consts --

        private const int BAUD_RATE = 115200;

        #endregion -- consts --

        #region -- member variables --

        private static readonly RensaTorDongleMgr s_instance = new RensaTorDongleMgr();

        private readonly object m_lock = new object();
        private readonly Dictionary<string, RensaTorDongleCommunicator> m_communicators = new Dictionary<string, RensaTorDongleCommunicator>();

        #endregion -- member variables --

        #region -- ctors --

        private RensaTorDongleMgr()
        { }

        #endregion -- ctors --

        #region -- public methods --

        public static RensaTorDongleMgr GetInstance()
        {
            return s_instance;
        }

        /// <summary>
        /// Opens the dongle's serial port and hands back its communicator, or the one already open
        /// on that port. When the port cannot be opened, communicator is null and the error
        /// carries the reason.
        /// </summary>
        public CyApiErr TryGetRensaTorDongleCommunicator(CyDongleInfo dongleInfo, out RensaTorDongleCommunicator communicator)
        {
            lock (m_lock)
            {
                if (m_communicators.TryGetValue(dongleInfo.PortName, out communicator) && communicator.IsOpen)
                {
                    return new CyApiErr(CyErr.ID_OK, CyErr.OK.Message);
                }

                communicator = null;
                CySerialPort port = new CySerialPort(dongleInfo.PortName, BAUD_RATE);
                try
                {
                    port.Open();
                }
                catch (Exception ex)
                {
                    port.Dispose();
                    return new CyApiErr(ex);
                }

                communicator = new RensaTorDongleCommunicator(port);
                m_communicators[dongleInfo.PortName] = communicator;
                return new CyApiErr(CyErr.ID_OK, CyErr.OK.Message);
            }
        }

        #endregion -- public methods --
    }
}
