/*
 * Holds a schedule's launch date, daily start time and allowed weekdays, all read-only from
 * outside.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers.Common
{
	public sealed class ScheduleData
	{
		public ScheduleData(DateTime launchDate, TimeSpan startTime, HashSet<DayOfWeek> daysOfWeek)
		{
			LaunchDate = launchDate;
			StartTime = startTime;
			// Copies the set into a new list, so later edits to the caller's set are not seen
			// here.
			DaysOfWeek = daysOfWeek.ToList();
		}

		private ScheduleData()
		{
		}

		public DateTime LaunchDate { get; private set; }

		public TimeSpan StartTime { get; private set; }

		public IEnumerable<DayOfWeek> DaysOfWeek { get; private set; }
	}
}
