using System;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// The channel a command request sends its packet through.
	/// </summary>
	public interface IBelmeRixTransportChannel
	{
		/// <summary>
		/// Writes the whole packet; the error tells why it could not be written.
		/// </summary>
		CyErr SendPacket(BelmeRixDonglePacket packet);
	}
}
