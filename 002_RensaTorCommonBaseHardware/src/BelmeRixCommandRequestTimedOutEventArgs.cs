using System;

namespace RensaTor.Common.Base.Hardware
{
    /// <summary>
    /// Event data for a command request that has timed out.
    /// </summary>
    public class BelmeRixCommandRequestTimedOutEventArgs : EventArgs
    {
        public IBelmeRixTransportChannel Channel { get; private set; }

        public IBelmeRixCommandRequest TimedoutRequest { get; private set; }

        /// <summary>
        /// Channel and request are stored as passed; neither is checked for null.
        /// </summary>
        public BelmeRixCommandRequestTimedOutEventArgs(IBelmeRixTransportChannel channel, IBelmeRixCommandRequest timedoutRequest)
        {
            Channel = channel;
            TimedoutRequest = timedoutRequest;
        }
    }
}
