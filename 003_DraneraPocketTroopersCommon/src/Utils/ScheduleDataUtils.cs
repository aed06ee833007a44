/*
 * Turns schedule data into time spans measured from DateTime.UtcNow. Each call builds a new
 * trigger from the data, and the result is zero when the trigger has no relevant fire time.
 */
using System;

namespace Dranera.PocketTroopers.Common.Utils
{
    public static class ScheduleDataUtils
    {
        public static TimeSpan GetRemainingTime(this ScheduleData scheduleData, TimeSpan duration)
        {
            var scheduleTrigger = new ScheduleTrigger(scheduleData);
            var previousFireTime = scheduleTrigger.GetPreviousFireTime();
            if (previousFireTime.HasValue)
            {
                // The result is not clamped. With a previous fire at 10:00, a two-hour duration
                // and now at 11:30, it is 30 minutes; at 12:30 it is minus 30 minutes.
                return (previousFireTime.GetValueOrDefault() + duration) - DateTime.UtcNow;
            }

            return TimeSpan.Zero;
        }

        public static TimeSpan GetNextTimeSchedule(this ScheduleData scheduleData)
        {
            var trigger = new ScheduleTrigger(scheduleData);
            var nextFireTime = trigger.GetNextFireTime();
            if (nextFireTime.HasValue)
            {
                // Positive while the next fire lies ahead of the current UTC time.
                return nextFireTime.GetValueOrDefault() - DateTime.UtcNow;
            }

            return TimeSpan.Zero;
        }
    }
}
