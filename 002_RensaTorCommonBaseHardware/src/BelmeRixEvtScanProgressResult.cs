/*
 * Represents a scan progress result: an opcode word followed by an unframed run of scanned-device
 * records. Create reads the opcode, then parses BelmeRixScanProgressInfo records from the same
 * index until one fails, keeping the successful ones. GetBytes writes the opcode and then every
 * record in list order. Each nested record holds an advertising event type byte, a peer address,
 * an RSSI byte and a data block, parsed and written in that order.
 */
using System;
using System.Collections.Generic;
using RensaTor.Common.Base.Datatypes;

namespace RensaTor.Common.Base.Hardware
{
    [BelmeRixDongleCmd("068A", "1.0")]
    public class BelmeRixEvtScanProgressResult : BelmeRixProtocolCmdBase
    {
        private BelmeRixWord m_commandOpCode;
        private List<BelmeRixScanProgressInfo> m_scanDevices;

        public BelmeRixEvtScanProgressResult(BelmeRixWord commandOpCode, List<BelmeRixScanProgressInfo> scanDevices) : base("EVT_SCAN_PROGRESS_RESULT", "GAP")
        {
            m_commandOpCode = commandOpCode;
            m_scanDevices = scanDevices;
        }

        private BelmeRixEvtScanProgressResult() : base("EVT_SCAN_PROGRESS_RESULT", "GAP")
        {
        }

        public BelmeRixWord CommandOpCode
        {
            get { return m_commandOpCode; }
        }

        public IEnumerable<BelmeRixScanProgressInfo> ScanDevices
        {
            get { return m_scanDevices; }
        }

        public static bool Create(byte[] data, ref int index, out BelmeRixEvtScanProgressResult obj)
        {
            bool ret = false;
            obj = null;
            try
            {
                obj = new BelmeRixEvtScanProgressResult();
                // ReSharper disable PossiblyMistakenUseOfParamsMethod
                ret = BelmeRixWord.Create(data, ref index, out obj.m_commandOpCode);
                if (!ret)
                {
                    return ret;
                }
                // The list is created and attached to obj before any record is read, so
                // ScanDevices is an empty list, not null, when no record parses.
                List<BelmeRixScanProgressInfo> list;
                BelmeRixScanProgressInfo scanDevices = null;
                list = new List<BelmeRixScanProgressInfo>();
                obj.m_scanDevices = list;
                // Records are read back-to-back with no count. The first record whose Create fails
                // returns a null record, which breaks the loop before Add. Example: an opcode plus
                // three readable records followed by an unreadable tail gives three entries, and
                // index ends past the third record plus whatever the failed read consumed.
                do
                {
                    ret = BelmeRixScanProgressInfo.Create(data, ref index, out scanDevices);
                    // ReSharper restore PossiblyMistakenUseOfParamsMethod
                    if (scanDevices == null)
                    {
                        break;
                    }
                    if (ret)
                    {
                        list.Add(scanDevices);
                    }
                } while (ret);
                // Success depends only on the opcode read; record failures just end the list.
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            finally
            {
                if (!ret)
                {
                    obj = null;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Records are emitted in list order directly after the opcode, so Create reading this
        /// output meets them in the same sequence.
        /// </summary>
        public override void GetBytes(out byte[] bytes)
        {
            var index = 0;
            bytes = new byte[] {};
            byte[] lb;
            m_commandOpCode.GetBytes(out lb);
            ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            for (var i = 0; i < m_scanDevices.Count; i++)
            {
                m_scanDevices[i].GetBytes(out lb);
                ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            }
        }
        
        /// <summary>
        /// Holds one scanned device. It passes no name or group to the base, and is built only by
        /// its public constructor or by Create.
        /// </summary>
        public class BelmeRixScanProgressInfo : BelmeRixProtocolCmdBase
        {
            private BelmeRixByte m_advEventType;
            private BelmeRixBdAddr m_peerBDAddr;
            private BelmeRixByte m_rssi;
            private BelmeRixData<byte> m_eventData;
            
            public BelmeRixScanProgressInfo(BelmeRixByte advEventType, BelmeRixBdAddr peerBDAddr, BelmeRixByte rssi, BelmeRixData<byte> eventData)
            {
                m_advEventType = advEventType;
                m_peerBDAddr = peerBDAddr;
                m_rssi = rssi;
                m_eventData = eventData;
            }
            
            private BelmeRixScanProgressInfo()
            {
            }
            
            public BelmeRixByte AdvEventType
            {
                get { return m_advEventType; }
            }
            
            public BelmeRixBdAddr PeerBDAddr
            {
                get { return m_peerBDAddr; }
            }
            
            public BelmeRixByte Rssi
            {
                get { return m_rssi; }
            }
            
            public BelmeRixData<byte> EventData
            {
                get { return m_eventData; }
            }
            
            /// <summary>
            /// Reads type, address, RSSI and data block in that order. A failure at any step leaves
            /// ret false, and the finally block returns a null obj, which the outer loop treats as
            /// the end of the list.
            /// </summary>
            public static bool Create(byte[] data, ref int index, out BelmeRixScanProgressInfo obj)
            {
                bool ret = false;
                obj = null;
                try
                {
                    obj = new BelmeRixScanProgressInfo();
                    ret = BelmeRixByte.Create(data, ref index, out obj.m_advEventType);
                    if (!ret)
                    {
                        return ret;
                    }
                    ret = BelmeRixBdAddr.Create(data, ref index, out obj.m_peerBDAddr);
                    if (!ret)
                    {
                        return ret;
                    }
                    ret = BelmeRixByte.Create(data, ref index, out obj.m_rssi);
                    if (!ret)
                    {
                        return ret;
                    }
                    // The data block is read last, so where the next record begins depends on how
                    // many bytes this read consumes.
                    ret = BelmeRixData<byte>.Create(data, ref index, out obj.m_eventData);
                    if (!ret)
                    {
                        return ret;
                    }
                    ret = true;
                }
                catch (Exception)
                {
                    ret = false;
                }
                finally
                {
                    if (!ret)
                    {
                        obj = null;
                    }
                }
                return ret;
            }
            
            /// <summary>
            /// Field order here must mirror Create, since the outer GetBytes simply concatenates
            /// records.
            /// </summary>
            public override void GetBytes(out byte[] bytes)
            {
                var index = 0;
                bytes = new byte[] {};
                byte[] lb;
                m_advEventType.GetBytes(out lb);
                ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
                m_peerBDAddr.GetBytes(out lb);
                ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
                m_rssi.GetBytes(out lb);
                ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
                m_eventData.GetBytes(out lb);
                ArrayResizeAndCopy(lb, 0, ref bytes, ref index, lb.Length);
            }
        }
    }
}
