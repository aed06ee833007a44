using System;
using System.Linq;

namespace Dranera.PocketTroopers.Common
{
	public sealed class ScheduleTrigger
	{
		private readonly ScheduleData scheduleData;

		private readonly DateTime scheduleLaunchDateTime;

		public ScheduleTrigger(ScheduleData scheduleData)
		{
			this.scheduleData = scheduleData;
			// Absolute first firing moment: for example launch date 2024-01-01 plus 10:00 start
			// gives 2024-01-01 10:00.
			this.scheduleLaunchDateTime = scheduleData.LaunchDate + scheduleData.StartTime;
		}

		/// <summary>
		/// Gets the previous fire time of the event. Returns null if there wasn't any firing.
		/// </summary>
		/// <returns>The last schedule time of event occured before current nonce.</returns>
		public DateTime? GetPreviousFireTime()
		{
			// All comparisons use UTC, so LaunchDate and StartTime must be UTC values.
			DateTime nonce = DateTime.UtcNow;

			if (nonce < this.scheduleLaunchDateTime)
			{
				return null;
			}

			// With no weekdays the schedule fires only once, at the launch moment.
			if (this.scheduleData.DaysOfWeek.Count() == 0)
			{
				// no restriction for days - one firing day happens since a scheduleLaunchDateTime
				return this.scheduleLaunchDateTime;
			}

			DateTime currentDate = nonce.Date;

			// restrictions for days exists
			if (this.scheduleData.DaysOfWeek.Contains(nonce.DayOfWeek) && this.scheduleData.StartTime <= nonce.TimeOfDay)
			{
				// event was occuring the same day before nonce
				return currentDate + this.scheduleData.StartTime;
			}

			// Today either is not a scheduled day or its start time has not come yet, so search
			// earlier days.
			var previousDate = this.GetPreviousDateInSchedule(nonce);
			if (!previousDate.HasValue)
			{
				return null;
			}

			return previousDate.Value.Add(this.scheduleData.StartTime);
		}

		/// <summary>
		/// Gets the next fire time of the event. Returns null if the event has only one firing moment before current nonce.
		/// </summary>
		/// <returns>The first schedule time of event occured after current nonce.</returns>
		public DateTime? GetNextFireTime()
		{
			DateTime nonce = DateTime.UtcNow;

			// A one-off schedule has a next time only while the launch moment is still ahead.
			if (this.scheduleData.DaysOfWeek.Count() == 0)
			{
				// no restriction for days - one firing day happens since a scheduleLaunchDateTime
				return nonce < this.scheduleLaunchDateTime ? this.scheduleLaunchDateTime : (DateTime?)null;
			}

			var nextDate = this.GetNextDateTimeInSchedule(nonce);
			if (!nextDate.HasValue)
			{
				return null;
			}

			return nextDate.Value.Add(this.scheduleData.StartTime);
		}

		private DateTime? GetNextDateTimeInSchedule(DateTime utcNow)
		{
			var currentDate = utcNow.Date;

			// At exactly StartTime today still counts as the next day; the check is strictly
			// greater.
			if (utcNow.TimeOfDay > this.scheduleData.StartTime)
			{
				// the event was occured this day
				currentDate = currentDate.AddDays(1);
			}

			if (currentDate < this.scheduleData.LaunchDate)
			{
				currentDate = this.scheduleData.LaunchDate;
			}

			// Ends within seven steps only because DaysOfWeek is not empty here; an empty set
			// would loop forever.
			while (!this.scheduleData.DaysOfWeek.Contains(currentDate.DayOfWeek))
			{
				currentDate = currentDate.AddDays(1);
			}

			// A date before the launch date means no firing yet.
			return currentDate >= this.scheduleData.LaunchDate ? currentDate : (DateTime?)null;
		}

		private DateTime? GetPreviousDateInSchedule(DateTime utcNow)
		{
			var currentDate = utcNow.Date.AddDays(-1);

			// Needs a non-empty DaysOfWeek to end; callers check this before calling.
			while (!this.scheduleData.DaysOfWeek.Contains(currentDate.DayOfWeek))
			{
				currentDate = currentDate.AddDays(-1);
			}

			return currentDate >= this.scheduleData.LaunchDate ? currentDate : (DateTime?)null;
		}
	}
}
