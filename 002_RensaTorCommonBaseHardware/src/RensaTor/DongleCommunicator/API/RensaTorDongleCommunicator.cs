using System;
using System.Collections.Generic;
using System.IO.Ports;
using RensaTor.Common.Base;
using RensaTor.Common.Base.Hardware;

namespace RensaTor.DongleCommunicator.API
{
    /// <summary>
    /// Talks to one dongle over its open serial port, which it owns and closes on Dispose. Queued
    /// requests send their packets through it; the events read back from the port are handed to
    /// the requests still waiting for an answer.
    /// </summary>
    public class RensaTorDongleCommunicator : BelmeRixDeviceIoAsyncMgr, IBelmeRixTransportChannel
    {
        #region -- member variables --

        private readonly CySerialPort m_port;
        /// <summary>
        /// Bytes read from the port that do not yet make a whole event packet.
        /// </summary>
        private readonly List<byte> m_received = new List<byte>();
        /// <summary>
        /// Executed requests that have not completed or timed out.
        /// </summary>
        private readonly List<IBelmeRixCommandRequest> m_waitingRequests = new List<IBelmeRixCommandRequest>();

        #endregion -- member variables --

        #region -- ctors --

        internal RensaTorDongleCommunicator(CySerialPort port)
        {
            m_port = port;
            m_port.DataReceived += PortDataReceived;
        }

        #endregion -- ctors --

        #region -- properties --

        internal bool IsOpen
        {
            get { return m_port.IsOpen; }
        }

        #endregion -- properties --

        #region -- IBelmeRixTransportChannel --

        public CyErr SendPacket(BelmeRixDonglePacket packet)
        {
            byte[] data;
            packet.GetBytes(out data);
            try
            {
                m_port.Write(data, 0, data.Length);
                return CyErr.OK;
            }
            catch (Exception ex)
            {
                return new CyErr(ex);
            }
        }

        #endregion -- IBelmeRixTransportChannel --

        #region -- BelmeRixDeviceIoAsyncMgr --

        protected override bool PrepareForExecute(IBelmeRixCommandRequest request)
        {
            return m_port.IsOpen;
        }

        protected override void RequestExecuted(IBelmeRixCommandRequest request)
        {
            lock (m_waitingRequests)
            {
                if (request.State != BelmeRixCommandRequestState.COMPLETED) m_waitingRequests.Add(request);
            }
        }

        /// <summary>
        /// Hands the response to the waiting requests, oldest first, until one handles it.
        /// </summary>
        protected override void NotifyResponse(BelmeRixDonglePacket responseData)
        {
            BelmeRixResponseData response = new BelmeRixResponseData(responseData);
            IBelmeRixCommandRequest[] waitingRequests;
            lock (m_waitingRequests) waitingRequests = m_waitingRequests.ToArray();

            foreach (IBelmeRixCommandRequest request in waitingRequests)
            {
                request.ResponseReceived(response);
                if (request.State == BelmeRixCommandRequestState.COMPLETED)
                {
                    lock (m_waitingRequests) m_waitingRequests.Remove(request);
                }
                if (response.ResponseHandled) break;
            }
        }

        protected override void RequestTimedOut(BelmeRixCommandRequestTimedOutEventArgs eventArgs)
        {
            lock (m_waitingRequests) m_waitingRequests.Remove(eventArgs.TimedoutRequest);
        }

        #endregion -- BelmeRixDeviceIoAsyncMgr --

        #region -- private methods --

        private void PortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                byte[] buffer = new byte[m_port.BytesToRead];
                int count = m_port.Read(buffer, 0, buffer.Length);
                lock (m_received)
                {
                    for (int i = 0; i < count; i++) m_received.Add(buffer[i]);
                    QueueEventPackets();
                }
            }
            catch (InvalidOperationException)
            {
                // The port was closed, or the communicator disposed, while the data came in.
            }
        }

        /// <summary>
        /// Queues each whole event packet at the front of the received bytes; bytes before an
        /// event header are dropped.
        /// </summary>
        private void QueueEventPackets()
        {
            while (m_received.Count >= BelmeRixDongleEvtPacket.EVENT_HEADER.Length)
            {
                if (m_received[0] != BelmeRixDongleEvtPacket.EVENT_HEADER[0] || m_received[1] != BelmeRixDongleEvtPacket.EVENT_HEADER[1])
                {
                    m_received.RemoveAt(0);
                    continue;
                }

                int index = 0;
                BelmeRixDongleEvtPacket packet;
                if (!BelmeRixDongleEvtPacket.Create(m_received.ToArray(), ref index, out packet)) return;
                m_received.RemoveRange(0, index);
                QueueResponseData(BelmeRixResponsePriority.NORMAL_PRIORITY, packet);
            }
        }

        #endregion -- private methods --

        #region -- IDisposable --

        /// <summary>
        /// Ends the worker threads, then closes the port.
        /// </summary>
        protected override void Dispose(bool wasUser)
        {
            base.Dispose(wasUser);
            if (wasUser)
            {
                m_port.DataReceived -= PortDataReceived;
                m_port.Close();
            }
        }

        #endregion -- IDisposable --
    }
}
