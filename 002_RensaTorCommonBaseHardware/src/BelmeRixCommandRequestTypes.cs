using System;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Where a command request is in its life.
	/// </summary>
	public enum BelmeRixCommandRequestState
	{
		NOT_QUEUED,
		QUEUED,
		EXECUTING,
		COMPLETED,
	}

	/// <summary>
	/// Kind of command request; the request queue serves the lowest value first.
	/// </summary>
	public enum BelmeRixCommandType
	{
		NORMAL_OPERATION,
	}

	/// <summary>
	/// Urgency of a response from the dongle; the response queue serves the lowest value first.
	/// </summary>
	public enum BelmeRixResponsePriority
	{
		NORMAL_PRIORITY,
	}

	/// <summary>
	/// Receives the result of a command request.
	/// </summary>
	public delegate void BelmeRixCommandRequestCallback<Tdata, Ttag>(object sender, BelmeRixCommandIoResult<Tdata, Ttag> result);
}
