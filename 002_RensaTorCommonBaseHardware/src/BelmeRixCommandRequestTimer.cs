using System;
using System.Threading;

namespace RensaTor.Common.Base.Hardware
{
	/// <summary>
	/// Calls its handler once, with the request as sender, when the period it was started with
	/// runs out. Stopping or disposing it first cancels the call.
	/// </summary>
	public class BelmeRixCommandRequestTimer : IDisposable
	{
		#region -- member variables --

		private readonly object m_lock = new object();
		private readonly IBelmeRixCommandRequest m_request;
		private readonly EventHandler m_handler;
		private Timer m_timer;
		/// <summary>
		/// Counts starts and stops, so a time-up from a timer already stopped is recognised.
		/// </summary>
		private int m_generation;

		#endregion -- member variables --

		#region -- ctors --

		public BelmeRixCommandRequestTimer(IBelmeRixCommandRequest request, EventHandler handler)
		{
			m_request = request;
			m_handler = handler;
		}

		#endregion -- ctors --

		#region -- public methods --

		public void Start(int periodInMs)
		{
			lock (m_lock)
			{
				Stop();
				int generation = m_generation;
				m_timer = new Timer(state => TimeUp(generation), null, periodInMs, Timeout.Infinite);
			}
		}

		public void Stop()
		{
			lock (m_lock)
			{
				m_generation++;
				if (m_timer != null)
				{
					m_timer.Dispose();
					m_timer = null;
				}
			}
		}

		public void Dispose()
		{
			Stop();
		}

		#endregion -- public methods --

		#region -- private methods --

		private void TimeUp(int generation)
		{
			lock (m_lock)
			{
				if (generation != m_generation) return;
				Stop();
			}
			m_handler(m_request, EventArgs.Empty);
		}

		#endregion -- private methods --
	}
}
