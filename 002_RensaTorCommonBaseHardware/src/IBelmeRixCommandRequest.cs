using System;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// A command request as BelmeRixDeviceIoAsyncMgr and the channel that runs it see it.
	/// </summary>
	public interface IBelmeRixCommandRequest
	{
		object Sender { get; }

		IBelmeRixTransportChannel Channel { get; }

		BelmeRixCommandRequestState State { get; }

		BelmeRixCommandType RequestType { get; }

		bool IsSync { get; }

		void UpdateStateTo(BelmeRixCommandRequestState newState);

		event EventHandler<BelmeRixCommandRequestTimedOutEventArgs> RequestTimedOut;

		void Execute();

		void ResponseReceived(BelmeRixResponseData response);

		void WaitForCompletion();
	}
}
