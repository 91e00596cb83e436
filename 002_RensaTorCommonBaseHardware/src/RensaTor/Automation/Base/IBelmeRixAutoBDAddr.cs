using System;

namespace RensaTor.Automation.Base
{
    /// <summary>
    /// A Bluetooth device address as the automation layer sees it: 48-bit address and its type.
    /// </summary>
    public interface IBelmeRixAutoBDAddr
    {
        BelmeRixAutoBdAddrType BluetoothDeviceAddressType { get; }

        ulong BluetoothDeviceAddress { get; }
    }
}
