/*
 * Holds the dongle to open, the dongle manager, and the communicator for the port-open script.
 */
using UnityEngine;
using RensaTor.DongleCommunicator.API;

public partial class BelmeRix_Rx_PortOpen : MonoBehaviour
{
    public CyDongleInfo DongleInfo;
    public RensaTorDongleMgr DongleManager;
    /// <summary>
    /// The host disposes it when set, which also closes the dongle's serial port.
    /// </summary>
    public RensaTorDongleCommunicator Comm;
}
