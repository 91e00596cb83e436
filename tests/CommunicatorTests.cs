using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using RensaTor.Common.Base;
using RensaTor.Common.Base.Hardware;
using RensaTor.DongleCommunicator.API;
using RensaTor.Stubs.Dongle;
using Xunit;

namespace RensaTor.Tests
{
    /// <summary>
    /// Job 2: commands run through the communicator, its serial port and the dongle stand-in.
    /// </summary>
    public class CommunicatorTests
    {
        /// <summary>
        /// Asks the manager for the communicator of a CY5677 dongle on the given port. A failed
        /// lookup fails the test with the error's message.
        /// </summary>
        private static RensaTorDongleCommunicator Open(string portName)
        {
            RensaTorDongleCommunicator comm;
            CyApiErr err = RensaTorDongleMgr.GetInstance().TryGetRensaTorDongleCommunicator(
                new CyDongleInfo(portName, CyDongleInfo.RensaTorDongleType.CY5677), out comm);
            Assert.True(err.IsOk, err.Message);
            return comm;
        }

        private static BelmeRixCommandIoResult<Tdata, string> Run<Tdata>(RensaTorDongleCommunicator comm, BelmeRixProtocolCmdBase command)
            where Tdata : BelmeRixProtocolCmdBase
        {
            BelmeRixCommandIoResult<Tdata, string> result = null;
            // The communicator fills both roles here. GatedChannel below shows that the second
            // argument is the transport channel that packets are sent through.
            using (var request = new BelmeRixDongleCmdRequest<Tdata, string>(comm, comm, command, (sender, r) => result = r, "tag"))
            {
                comm.QueueRequest(request);
                request.WaitForCompletion();
            }
            return result;
        }

        [Fact]
        public void GetDeviceIdReturnsTheDonglesIdAndTheNextCommandCompletes()
        {
            using (new DongleStandIn("COM_DEVICE_ID", 0x12345678))
            using (RensaTorDongleCommunicator comm = Open("COM_DEVICE_ID"))
            {
                // A second lookup for the same port returns the same communicator instance, not a
                // new one.
                Assert.Same(comm, Open("COM_DEVICE_ID"));
                var id = Run<BelmeRixEvtGetDeviceIdRsp>(comm, new BelmeRixCmdGetDeviceId());
                Assert.True(id.IsSuccessful);
                Assert.True(id.IsRequestCompleted);
                Assert.Equal(0x12345678U, id.Value.DeviceId.Value);
                Assert.Equal("tag", id.TagData);
                Assert.Equal(0x0400, id.Packet.OpCode.Value);

                // A second command on the same communicator also completes, so the first request
                // left nothing pending.
                var init = Run<BelmeRixEvtCmdComplete>(comm, new BelmeRixCmdInitBleStack());
                Assert.True(init.IsSuccessful);
                Assert.Equal(0xFC07, init.Value.CommandOpCode.Value);
            }
        }

        [Fact]
        public void RefusedCommandCallsBackWithTheDonglesStatus()
        {
            using (new DongleStandIn("COM_REFUSED", 1))
            using (RensaTorDongleCommunicator comm = Open("COM_REFUSED"))
            {
                var result = Run<BelmeRixEvtCmdComplete>(comm, new BelmeRixCmdClearWhiteList());

                Assert.True(result.IsError);
                Assert.Equal(0x0002, result.Error.ErrorId);
                Assert.True(result.IsRequestCompleted);
                Assert.Equal(0x047E, result.Packet.OpCode.Value);
            }
        }

        [Fact]
        public void UnansweredCommandTimesOutAfterItsPeriod()
        {
            using (new DongleStandIn("COM_SILENT", 1) { Silent = true })
            using (RensaTorDongleCommunicator comm = Open("COM_SILENT"))
            {
                BelmeRixCommandIoResult<BelmeRixEvtGetDeviceIdRsp, string> result = null;
                var timedOut = new List<BelmeRixCommandRequestTimedOutEventArgs>();
                var watch = Stopwatch.StartNew();
                using (var request = new BelmeRixDongleCmdRequest<BelmeRixEvtGetDeviceIdRsp, string>(
                    comm, comm, new BelmeRixCmdGetDeviceId(), (sender, r) => result = r, "tag"))
                {
                    request.RequestTimedOut += (sender, e) => timedOut.Add(e);
                    comm.QueueRequest(request);
                    request.WaitForCompletion();

                    // The wait lasts at least 950 ms, so the request did not end before its
                    // timeout.
                    Assert.True(watch.ElapsedMilliseconds >= 950, watch.ElapsedMilliseconds.ToString());
                    // RequestTimedOut fires exactly once and names the request and the
                    // communicator as channel. The callback still runs, with an error, and the
                    // request counts as completed.
                    Assert.Same(request, Assert.Single(timedOut).TimedoutRequest);
                    Assert.Same(comm, timedOut[0].Channel);
                    Assert.True(result.IsError);
                    Assert.True(result.IsRequestCompleted);
                }
            }
        }

        /// <summary>
        /// Sends through the communicator, noting the watched request's state at each send; sends
        /// wait until the test lets them go, which holds the communicator's request worker.
        /// </summary>
        private class GatedChannel : IBelmeRixTransportChannel
        {
            public readonly ManualResetEvent Gate = new ManualResetEvent(false);
            public readonly List<BelmeRixCommandRequestState> SentStates = new List<BelmeRixCommandRequestState>();
            public IBelmeRixCommandRequest Request;
            private readonly IBelmeRixTransportChannel m_channel;

            public GatedChannel(IBelmeRixTransportChannel channel)
            {
                m_channel = channel;
            }

            public CyErr SendPacket(BelmeRixDonglePacket packet)
            {
                // Gate is a ManualResetEvent that is never reset, so once the test sets it, every
                // later send passes straight through.
                Gate.WaitOne();
                // The state is read before the packet is forwarded, so it shows the request as it
                // stood when its packet went out.
                if (Request != null) SentStates.Add(Request.State);
                return m_channel.SendPacket(packet);
            }
        }

        [Fact]
        public void RequestStateGoesQueuedExecutingCompleted()
        {
            using (new DongleStandIn("COM_STATES", 1))
            using (RensaTorDongleCommunicator comm = Open("COM_STATES"))
            {
                var channel = new GatedChannel(comm);
                using (var first = new BelmeRixDongleCmdRequest<BelmeRixEvtCmdComplete, string>(comm, channel, new BelmeRixCmdInitBleStack(), null, null))
                using (var second = new BelmeRixDongleCmdRequest<BelmeRixEvtGetDeviceIdRsp, string>(comm, channel, new BelmeRixCmdGetDeviceId(), null, null))
                {
                    // Only the second request is watched, but both send through the gated channel,
                    // so two states are recorded.
                    channel.Request = second;
                    // Both requests are queued while the gate is closed, so the first one's send
                    // is held while the second still sits in the queue.
                    comm.QueueRequest(first);
                    comm.QueueRequest(second);
                    channel.Gate.Set();
                    second.WaitForCompletion();

                    // The first request's send sees the second queued; the second's own send sees it executing.
                    Assert.Equal(new[] { BelmeRixCommandRequestState.QUEUED, BelmeRixCommandRequestState.EXECUTING }, channel.SentStates);
                    Assert.Equal(BelmeRixCommandRequestState.COMPLETED, second.State);
                }
            }
        }
    }
}
