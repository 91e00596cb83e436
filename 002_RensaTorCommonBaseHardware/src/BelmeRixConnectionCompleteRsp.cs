/*
 * Wraps a decoded connection-complete event, either the plain establish-connection response or the
 * enhanced variant, into one UI-facing object. Callers use the two TryCreateConnectionCompleteRsp
 * overloads, and the overload chosen sets the private constructor's enhanced flag. Only the
 * enhanced overload fills EnhancedConnectionDetails, using the nested EnhancedConnection class.
 * Any exception while reading the source event turns into a false return with a null response.
 */
using System;
using RensaTor.Common.Base.Datatypes;
using RensaTor.Common.Base.Logging;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// UI event for connection complete information.
    /// </summary>
    public class BelmeRixConnectionCompleteRsp : BelmeRixProtocolCmdBase
    {
        public ushort ConnectionHandle { get; private set; }
        public bool IsEnhancedConnection { get; private set; }
        public EnhancedConnection EnhancedConnectionDetails { get; private set; }
        public BelmeRixProtocolCmdBase ResponsePacket { get; private set; }

        /// <summary>
        /// Private, so instances come only from the TryCreate overloads; EnhancedConnectionDetails
        /// stays null unless the enhanced overload sets it afterwards.
        /// </summary>
        private BelmeRixConnectionCompleteRsp(BelmeRixProtocolCmdBase responsePacket, ushort connectionHandle, bool isEnhancedConnection)
        {
            ResponsePacket = responsePacket;
            ConnectionHandle = connectionHandle;
            IsEnhancedConnection = isEnhancedConnection;
        }

        /// <summary>
        /// Try to create BelmeRixConnectionCompleteRsp event data. 
        /// </summary>
        /// <param name="info">source data.</param>
        /// <param name="response">BelmeRixConnectionCompleteRsp event data.</param>
        /// <returns>Is operation successful/failed.</returns>
        public static bool TryCreateConnectionCompleteRsp(BelmeRixEvtEstablishConnectionRsp info,
                                                          out BelmeRixConnectionCompleteRsp response)
        {
            // Assigned before the try so the out parameter is set on every path.
            response = null;

            try
            {
                // create ConnectionHandle
                response = new BelmeRixConnectionCompleteRsp(info, info.ConnectionHandle.Value, false);
            }
            catch (Exception ex)
            {
                // Any failure reading the event ends here and yields false, including a null info
                // throwing when its ConnectionHandle is accessed.
                response = null;
            }

            // True exactly when construction finished without throwing.
            return response != null;
        }

        /// <summary>
        /// Try to create BelmeRixConnectionCompleteRsp event data. 
        /// </summary>
        /// <param name="info">source data.</param>
        /// <param name="response">BelmeRixConnectionCompleteRsp event data.</param>
        /// <returns>Is operation successful/failed.</returns>
        public static bool TryCreateConnectionCompleteRsp(BelmeRixEvtEnhancedConnectionComplete info,
                                                          out BelmeRixConnectionCompleteRsp response)
        {
            response = null;

            try
            {
                // create ConnectionHandle
                response = new BelmeRixConnectionCompleteRsp(info, info.ConnectionHandle.Value, true);
                // Runs after the response object already exists. If this copy throws, the catch
                // below drops the half-filled response instead of returning it with
                // IsEnhancedConnection true and no details.
                response.EnhancedConnectionDetails = new EnhancedConnection(info);
            }
            catch (Exception ex)
            {
                response = null;
            }

            return response != null;
        }

        /// <summary>
        /// Holds enhanced connection information.
        /// </summary>
        public class EnhancedConnection
        {
            public byte Role { get; private set; }

            public byte MasterClockAccuracy { get; private set; }

            public BelmeRixBdAddr PeerBdAddress { get; private set; }

            public BelmeRixBdAddr LocalResolvableAddress { get; private set; }

            public BelmeRixBdAddr PeerResolvableAddress { get; private set; }

            public ushort ConnectionInterval { get; private set; }

            public ushort SlaveLatency { get; private set; }

            public ushort SupervisionTimeout { get; private set; }

            /// <summary>
            /// Reads every field once, at construction. An exception from any .Value read
            /// propagates to TryCreateConnectionCompleteRsp, which then reports failure.
            /// </summary>
            public EnhancedConnection(BelmeRixEvtEnhancedConnectionComplete info)
            {
                Role = info.Role.Value;
                MasterClockAccuracy = info.MasterClockAccuracy.Value;
                PeerBdAddress = info.PeerBdAddr;
                LocalResolvableAddress = info.LocalResolvablePvtAddress;
                PeerResolvableAddress = info.PeerResolvablePvtAddress;
                ConnectionInterval = info.ConnectionInterval.Value;
                SlaveLatency = info.SlaveLatency.Value;
                SupervisionTimeout = info.SupervisionTimeout.Value;
            }
        }
    }
}
