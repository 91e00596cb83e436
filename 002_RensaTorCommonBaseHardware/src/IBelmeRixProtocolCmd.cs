using System;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// A dongle protocol command; BelmeRixProtocolCmdBase is the base of every command.
	/// </summary>
	public interface IBelmeRixProtocolCmd
	{
	}
}
