using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for the Unity script: the scene holds TextStatus with a Text and a GameObject
/// with the script; the button calls PortOpen(), and quitting closes the communicator.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Text status = new GameObject("TextStatus").AddComponent<Text>();
        BelmeRix_Rx_PortOpen portOpen = new GameObject("PortOpenButton").AddComponent<BelmeRix_Rx_PortOpen>();

        portOpen.PortOpen();
        Console.WriteLine(status.text);

        if (portOpen.Comm != null) portOpen.Comm.Dispose();
    }
}
