/*
 * Tick payload; Timer fills it with DateTime.UtcNow.
 */
using System;

namespace Dranera.PocketTroopers.Unity.Scheduler
{
	public class TimerEventArgs
	{
		public DateTime UtcCurrentTime { get; private set; }

		public TimerEventArgs(DateTime currentTime)
		{
			UtcCurrentTime = currentTime;
		}
	}
}
