using System;

namespace RensaTor.DongleCommunicator.API
{
    /// <summary>
    /// Names a dongle: the serial port it is on and the kind of dongle it is.
    /// </summary>
    public class CyDongleInfo
    {
        public enum RensaTorDongleType
        {
            CY5677,
        }

        private readonly string m_portName;
        private readonly RensaTorDongleType m_dongleType;

        public CyDongleInfo(string portName, RensaTorDongleType dongleType)
        {
            m_portName = portName;
            m_dongleType = dongleType;
        }

        public string PortName
        {
            get { return m_portName; }
        }

        public RensaTorDongleType DongleType
        {
            get { return m_dongleType; }
        }
    }
}
