using System;

namespace RensaTor.Automation.Base
{
    /// <summary>
    /// A UUID as the automation layer sees it: always 16 bytes, little-endian, and whether it
    /// was given in a 16-bit or a 32-bit short form.
    /// </summary>
    public interface IBelmeRixAutoUUID
    {
        byte[] UUID128 { get; }

        bool IsUUID16Valid { get; }

        bool IsUUID32Valid { get; }
    }
}
