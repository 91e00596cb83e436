/*
 * Turns three pairing events, passkey entry, passkey display and numeric comparison, into one UI
 * object. Its PairingRequestType says which case applies, and its PassKey carries the number to
 * show or compare. Each TryCreate overload returns false with a null request if building it
 * throws.
 */
using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// UI event for pairing procedure requests.
    /// </summary>
    public class BelmeRixPairingProcedureRequest : BelmeRixProtocolCmdBase
    {
        /// <summary>
        /// Values stored in PairingRequestType; each TryCreate overload passes one of them.
        /// </summary>
        public const int PASSKEY_ENTRY_REQUEST = 0;
        public const int PASSKEY_DISPLAY_REQUEST = 1;
        public const int NUMERIC_COMPARISON = 2;

        public int PairingRequestType { get; private set; }
        public uint PassKey { get; private set; }
        public BelmeRixProtocolCmdBase ResponsePacket { get; private set; }

        private BelmeRixPairingProcedureRequest(BelmeRixProtocolCmdBase info, int pairingRequestType, uint passkey)
        {
            PairingRequestType = pairingRequestType;
            PassKey = passkey;
            ResponsePacket = info;
        }

        public static bool TryCreate(BelmeRixEvtPasskeyEntryRequest info,
                                     out BelmeRixPairingProcedureRequest request)
        {
            request = null;

            try
            {
                // Entry requests carry no number, so PassKey is 0 and no field of info is read
                // here.
                request = new BelmeRixPairingProcedureRequest(info, PASSKEY_ENTRY_REQUEST, 0);
            }
            catch (Exception ex)
            {
                // Reached only if the constructor throws; keeps the out value null alongside the
                // false result.
                request = null;
            }

            return request != null;
        }

        public static bool TryCreate(BelmeRixEvtPasskeyDisplayRequest info,
                                     out BelmeRixPairingProcedureRequest request)
        {
            request = null;

            try
            {
                // The passkey comes from DisplayData here, but from PassKey in the numeric
                // comparison overload.
                request = new BelmeRixPairingProcedureRequest(info, PASSKEY_DISPLAY_REQUEST, info.DisplayData.Value);
            }
            catch (Exception ex)
            {
                request = null;
            }

            return request != null;
        }

        public static bool TryCreate(BelmeRixEvtNumericComparisonRequest info,
                                     out BelmeRixPairingProcedureRequest request)
        {
            request = null;

            try
            {
                request = new BelmeRixPairingProcedureRequest(info, NUMERIC_COMPARISON, info.PassKey.Value);
            }
            catch (Exception ex)
            {
                request = null;
            }

            return request != null;
        }
    }
}
