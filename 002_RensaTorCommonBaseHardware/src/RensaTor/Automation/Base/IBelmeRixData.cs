using System;

namespace RensaTor.Automation.Base
{
    /// <summary>
    /// Length-prefixed byte data as the automation layer sees it.
    /// </summary>
    public interface IBelmeRixData
    {
        uint DataLength { get; }

        byte[] Data { get; }
    }
}
