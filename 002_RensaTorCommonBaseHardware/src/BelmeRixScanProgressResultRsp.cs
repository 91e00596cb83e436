/*
 * Converts either a normal scan-progress event or a directed-advertising scan event into one list
 * of Record objects for the UI. Each TryCreate overload walks the event's ScanDevices and maps
 * every entry through the matching Record constructor. Both overloads share a private constructor
 * that starts with an empty list. A throw on any entry discards the whole response and returns
 * false.
 */
using System;
using System.Collections.Generic;
using RensaTor.Common.Base.Datatypes;
using RensaTor.Common.Base.Logging;


namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// UI event for scan progress result information.
    /// </summary>
    public class BelmeRixScanProgressResultRsp : BelmeRixProtocolCmdBase
    {
        public List<Record> Records { get; private set; }

        public BelmeRixProtocolCmdBase ResponsePacket { get; private set; }

        private BelmeRixScanProgressResultRsp(BelmeRixProtocolCmdBase responsePacket)
        {
            ResponsePacket = responsePacket;
            // Starts empty, so an event with no scanned devices still yields true and a
            // zero-length list.
            Records = new List<Record>();
        }

        public static bool TryCreate(BelmeRixEvtScanProgressResult info,
                                     out BelmeRixScanProgressResultRsp response)
        {
            response = null;

            try
            {
                response = new BelmeRixScanProgressResultRsp(info);
                // Records are added in the event's order. One bad entry also loses the records
                // already added, because the catch nulls the whole response.
                foreach (BelmeRixEvtScanProgressResult.BelmeRixScanProgressInfo eachRecord in info.ScanDevices)
                {
                    response.Records.Add(new Record(eachRecord));
                }
            }
            catch (Exception ex)
            {
                response = null;
            }

            return response != null;
        }

        public static bool TryCreate(BelmeRixEvtDirectAdvScanProgressResult info,
                                     out BelmeRixScanProgressResultRsp response)
        {
            response = null;

            try
            {
                response = new BelmeRixScanProgressResultRsp(info);

                foreach (BelmeRixEvtDirectAdvScanProgressResult.BelmeRixDirectAdvInfo eachRecord in info.ScanDevices)
                {
                    response.Records.Add(new Record(eachRecord));
                }
            }
            catch (Exception ex)
            {
                response = null;
            }

            return response != null;
        }

        /// <summary>
        /// Common shape for both event kinds; the public constructors fill in what each event lacks
        /// before calling the private one.
        /// </summary>
        public class Record
        {
            /// <summary>
            /// Taken from the event for normal scans; fixed to 0x01 for directed-advertising
            /// records.
            /// </summary>
            public byte AdvertisementType { get; private set; }
            /// <summary>
            /// True only for records built from a directed-advertising entry.
            /// </summary>
            public bool IsDirectRpaAdv { get; private set; }
            /// <summary>
            /// Reported by directed-advertising entries; normal scan records get an address built
            /// from (0, 0) instead.
            /// </summary>
            public BelmeRixBdAddr LocalBDAddr { get; private set; }
            public BelmeRixBdAddr PeerBdAddr { get; private set; }
            public byte RSSI { get; private set; }
            /// <summary>
            /// Never null from the directed-advertising path, which passes an empty array; normal
            /// scans pass the event's Data bytes.
            /// </summary>
            public byte[] EventData { get; private set; }

            /// <summary>
            /// Record initialization based on passed parameters.
            /// </summary>
            /// <param name="info">scan progress info</param>
            public Record(BelmeRixEvtScanProgressResult.BelmeRixScanProgressInfo info)
                : this(info.AdvEventType.Value, false,
                       new BelmeRixBdAddr(0, 0), info.PeerBDAddr, info.Rssi.Value, info.EventData.Data)
            {
                // NOP
            }

            /// <summary>
            /// Record initialization based on passed parameters.
            /// </summary>
            /// <param name="info">direct adv scan progress info</param>
            public Record(BelmeRixEvtDirectAdvScanProgressResult.BelmeRixDirectAdvInfo info)
                : this(0x01, true,
                       info.LocalBDAddr, info.PeerBDAddr, info.Rssi.Value, new byte[] {})
            {
                // NOP
            }

            /// <summary>
            /// Record initialization based on passed parameters.
            /// </summary>
            private Record(byte advType, bool isDirectRpa,
                  BelmeRixBdAddr localBdAddr, BelmeRixBdAddr peerBdAddr, byte rssi, byte[] eventData)
            {
                AdvertisementType = advType;
                IsDirectRpaAdv = isDirectRpa;
                LocalBDAddr = localBdAddr;
                PeerBdAddr = peerBdAddr;
                RSSI = rssi;
                EventData = eventData;
            }
        }
    }
}
