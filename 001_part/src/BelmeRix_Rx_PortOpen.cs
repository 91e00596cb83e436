/*
 * Opens a dongle communicator on the fixed port COM46 and shows OK or NG in the TextStatus label,
 * depending on whether that succeeded.
 */
using UnityEngine;
using UnityEngine.UI;
using RensaTor.DongleCommunicator.API;

public partial class BelmeRix_Rx_PortOpen : MonoBehaviour
{
    public void PortOpen() {
        DongleInfo = new CyDongleInfo("COM46", CyDongleInfo.RensaTorDongleType.CY5677);
        DongleManager = RensaTorDongleMgr.GetInstance();
        // Comm is filled through the out parameter, and err decides the label text below.
        CyApiErr err = DongleManager.TryGetRensaTorDongleCommunicator(DongleInfo, out Comm);
        Text StatusText = GameObject.Find("TextStatus").GetComponent<Text>();
        StatusText.text = (err.IsOk) ? "OK" : "NG";
    }
}
