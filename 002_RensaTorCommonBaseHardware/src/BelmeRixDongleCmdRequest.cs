using System;
using System.Threading;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Request that runs one dongle command: it sends the command's packet through its channel,
	/// takes the events that answer that command (status, response events, complete) and calls
	/// back once with the decoded response of type Tdata, or with an error.
	/// </summary>
	public class BelmeRixDongleCmdRequest<Tdata, Ttag> : BelmeRixCommandRequestBase<Tdata, Ttag>
		where Tdata : BelmeRixProtocolCmdBase
	{
		#region -- data members -----------------------------------------------

		private readonly BelmeRixDongleCmdPacket m_commandPacket;
		/// <summary>
		/// The command's [BelmeRixDongleCmdRequestTimeout]; null when it has none.
		/// </summary>
		private readonly BelmeRixDongleCmdRequestTimeoutAttribute m_timeout;
		private readonly ManualResetEvent m_completed = new ManualResetEvent(false);
		private Tdata m_response;
		private BelmeRixDonglePacket m_responsePacket;

		#endregion

		#region -- ctors --

		public BelmeRixDongleCmdRequest(object sender, IBelmeRixTransportChannel channel, BelmeRixProtocolCmdBase command,
			BelmeRixCommandRequestCallback<Tdata, Ttag> cb, Ttag tagData)
			: base(sender, channel, cb, tagData)
		{
			m_commandPacket = new BelmeRixDongleCmdPacket(command);
			m_timeout = (BelmeRixDongleCmdRequestTimeoutAttribute)Attribute.GetCustomAttribute(
				command.GetType(), typeof(BelmeRixDongleCmdRequestTimeoutAttribute));
		}

		#endregion

		#region -- BelmeRixCommandRequestBase members

		public override void Execute()
		{
			if (m_timeout != null && m_timeout.RequestTimeOutEnabled)
			{
				m_requestTimer.Start(m_timeout.RequestTimeOut);
			}

			CyErr err = m_channel.SendPacket(m_commandPacket);
			if (err.IsNotOk)
			{
				Complete(new BelmeRixCommandIoResult<Tdata, Ttag>(err, m_tagData, BelmeRixCommandRequestState.COMPLETED));
			}
		}

		/// <summary>
		/// Takes only the events whose payload begins with this command's opcode, and marks them
		/// handled. A status or complete other than 0 ends the request with that status as error.
		/// </summary>
		public override void ResponseReceived(BelmeRixResponseData response)
		{
			BelmeRixDonglePacket packet = response.Value;
			BelmeRixProtocolCmdBase evt;
			if (State == BelmeRixCommandRequestState.COMPLETED || IsRequestedTimedOut ||
				packet.ParamsPayload.Length < 2 || BitConverter.ToUInt16(packet.ParamsPayload, 0) != m_commandPacket.OpCode.Value ||
				!BelmeRixDongleEvtPacket.TryCreateEvent(packet, out evt))
			{
				return;
			}

			response.ResponseHandled = true;
			if (evt is Tdata)
			{
				m_response = (Tdata)evt;
				m_responsePacket = packet;
			}

			BelmeRixEvtCmdStatus status = evt as BelmeRixEvtCmdStatus;
			BelmeRixEvtCmdComplete complete = evt as BelmeRixEvtCmdComplete;
			ushort statusCode = status != null ? status.Status.Value : complete != null ? complete.Status.Value : (ushort)0;
			if (statusCode != 0)
			{
				CyErr err = new CyErr(statusCode, "Command 0x{0:X4} failed with status 0x{1:X4}", m_commandPacket.OpCode.Value, statusCode);
				Complete(new BelmeRixCommandIoResult<Tdata, Ttag>(err, m_tagData, BelmeRixCommandRequestState.COMPLETED) { Packet = packet });
			}
			else if (complete != null)
			{
				Complete(new BelmeRixCommandIoResult<Tdata, Ttag>(m_response, m_tagData, BelmeRixCommandRequestState.COMPLETED) { Packet = m_responsePacket });
			}
		}

		protected override void RequestTimedoutHandler(object sender, EventArgs e)
		{
			lock (m_lock)
			{
				if (m_state == BelmeRixCommandRequestState.COMPLETED) return;
				m_isRequestTimedout = true;
			}

			OnRequestTimedOut(new BelmeRixCommandRequestTimedOutEventArgs(m_channel, this));
			CyErr err = new CyErr("Command 0x{0:X4} got no answer in {1} ms", m_commandPacket.OpCode.Value, m_timeout.RequestTimeOut);
			Complete(new BelmeRixCommandIoResult<Tdata, Ttag>(err, m_tagData, BelmeRixCommandRequestState.COMPLETED));
		}

		public override void WaitForCompletion()
		{
			m_completed.WaitOne();
		}

		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region -- private methods --

		/// <summary>
		/// Ends the request once: COMPLETED, timer stopped, callback called, waiters released.
		/// </summary>
		private void Complete(BelmeRixCommandIoResult<Tdata, Ttag> result)
		{
			lock (m_lock)
			{
				if (m_state == BelmeRixCommandRequestState.COMPLETED) return;
				m_state = BelmeRixCommandRequestState.COMPLETED;
				m_requestTimer.Stop();
			}

			if (m_callback != null) m_callback(m_sender, result);
			m_completed.Set();
		}

		#endregion
	}
}
