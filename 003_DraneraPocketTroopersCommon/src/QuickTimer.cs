/*
 * Countdown timer whose progress runs from 0 to 1 and can be sped up for a while. Progress is
 * piecewise linear: each QuickTimerPoint holds a timestamp, a speed in progress per millisecond
 * and the progress at that moment. The top point of a two-entry LimitedStack defines the current
 * line. Start pushes a point at progress 0 with speed 1 / duration. Accelerate pushes a faster
 * point now and a point where the boost ends and normal speed resumes. CompleteTime, RemainingTime
 * and the speed-up properties are all derived from the top point and the UTC clock.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common
{
    public class QuickTimer
    {
        /// <summary>
        /// At most two points are kept, and Push drops the oldest. Progress is read only from the
        /// top point.
        /// </summary>
        private const int StackSize = 2;

        private LimitedStack<QuickTimerPoint> basePoints = new LimitedStack<QuickTimerPoint>(StackSize);

        public QuickTimer()
        {
            // DateTime.MinValue marks the not-started state, which IsStarted tests for.
            StartTime = DateTime.MinValue;
            Duration = TimeSpan.Zero;
        }

        public DateTime StartTime { get; private set; }

        public TimeSpan Duration { get; private set; }

        /// <summary>
        /// Throws when the timer is not started; otherwise extrapolates from the top point to
        /// progress 1.
        /// </summary>
        public DateTime CompleteTime
        {
            get
            {
                if (IsStarted)
                {
                    return GetCompleteTime();
                }

                throw new InvalidOperationException("The timer is not started.");
            }
        }

        public bool IsStarted
        {
            get
            {
                return StartTime != DateTime.MinValue;
            }
        }

        public bool IsCompleted
        {
            get
            {
                // The IsStarted check is needed because RemainingTime is also zero for a timer
                // that was never started.
                return IsStarted && RemainingTime <= TimeSpan.Zero;
            }
        }

        public TimeSpan RemainingTime
        {
            get
            {
                return IsStarted ? CompleteTime - DateTime.UtcNow : TimeSpan.Zero;
            }
        }

        public bool IsSpeedUpRunning
        {
            get
            {
                // During a boost, the top point is the scheduled end of the boost, which lies in
                // the future.
                return IsStarted && TopPoint.Timestamp > DateTime.UtcNow;
            }
        }

        public TimeSpan SpeedUpRemainingTime
        {
            get
            {
                return IsSpeedUpRunning ? TopPoint.Timestamp - DateTime.UtcNow : TimeSpan.Zero;
            }
        }

        public IEnumerable<QuickTimerPoint> Points
        {
            get
            {
                return basePoints.Items;
            }

            // Rebuilds the stack with the same two-point limit; more than two points fail the
            // LimitedStack argument check.
            private set
            {
                basePoints = new LimitedStack<QuickTimerPoint>(StackSize, value);
            }
        }

        private double InitSpeed
        {
            get
            {
                // Normal progress per millisecond: a 100 ms duration gives 0.01.
                return 1 / Duration.TotalMilliseconds;
            }
        }

        private QuickTimerPoint TopPoint
        {
            get
            {
                return basePoints.Peek();
            }
        }

        private bool CanAccelerate
        {
            get
            {
                // False when the timer is not started (remaining is zero) or has already
                // completed.
                return RemainingTime > TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Back-dates the start by duration, so the timer reads as completed from completedOn
        /// onward. A one-hour timer completed at time T gets a start of T minus one hour.
        /// </summary>
        public static QuickTimer CreateCompleted(TimeSpan duration, DateTime completedOn)
        {
            var startTime = completedOn.AddTicks(-duration.Ticks);
            var timer = new QuickTimer();
            timer.StartInternal(startTime, duration);
            return timer;
        }

        /// <summary>
        /// Throws if the timer is already running; call Stop first to restart it.
        /// </summary>
        public void Start(TimeSpan duration)
        {
            if (IsStarted)
            {
                throw new InvalidOperationException("The timer is already started.");
            }

            StartInternal(DateTime.UtcNow, duration);
        }
        
        public void Stop()
        {
            StartTime = DateTime.MinValue;
            Duration = TimeSpan.Zero;
            basePoints.Clear();
        }

        /// <summary>
        /// Shortens the duration by value, keeps the original start and drops any boost points.
        /// Example: a 60 min timer started 10 min ago with ChangeDuration(15 min) becomes 45 min
        /// long and completes 35 min from now. Requires a started timer with at least value
        /// remaining.
        /// </summary>
        public void ChangeDuration(TimeSpan value)
        {
            if (!IsStarted || RemainingTime < value)
            {
                throw new InvalidOperationException("The timer is not started or remaining time is less than change value for duration.");
            }

            var startTime = StartTime;
            var duration = Duration - value;

            // Stop empties the stack so the restart point becomes the only one.
            Stop();
            StartInternal(startTime, duration);
        }

        /// <summary>
        /// Example: a 100 min timer at 20 min (progress 0.2) with Accelerate(2, 10 min) pushes a
        /// point at 0.2 with double speed and an end point at 30 min with progress 0.4. Completion
        /// then lands at 30 + 0.6 × 100 = 90 min. Nothing happens once the timer is complete or not
        /// started.
        /// </summary>
        public void Accelerate(double multiplier, TimeSpan duration)
        {
            if (CanAccelerate)
            {
                AddBasePoint(DateTime.UtcNow, CalculateSpeed(multiplier));
                AddBasePoint(DateTime.UtcNow + duration, CalculateSpeed(1));
            }
        }

        /// <summary>
        /// Extrapolates linearly from the top point; earlier timestamps extrapolate backward along
        /// the same line. Requires a started timer, since Peek throws on an empty stack.
        /// </summary>
        public double CalculateProgress(DateTime timestamp)
        {
            return TopPoint.Progress + (TopPoint.Speed * (timestamp - TopPoint.Timestamp).TotalMilliseconds);
        }

        private void StartInternal(DateTime startTime, TimeSpan duration)
        {
            StartTime = startTime;
            Duration = duration;
            var point = new QuickTimerPoint(StartTime, InitSpeed, 0);
            basePoints.Push(point);
        }

        private DateTime GetCompleteTime()
        {
            // Adds the time the top point needs to reach 1 at its speed: progress 0.4 at 1/100 per
            // minute leaves 60 min.
            return TopPoint.Timestamp + TimeSpan.FromMilliseconds((1 - TopPoint.Progress) / TopPoint.Speed);
        }

        private void AddBasePoint(DateTime timestamp, double speed)
        {
            // A top point later than timestamp is a pending end of boost. Removing it lets a new
            // boost continue from the current fast segment, and the new end point replaces it.
            if (TopPoint.Timestamp > timestamp)
            {
                basePoints.Pop();
            }

            var progress = CalculateProgress(timestamp);
            // If the boost would carry progress past 1, the point is placed at CompleteTime with
            // progress 1 instead. That CompleteTime comes from the fast point just pushed.
            if (progress <= 1)
            {
                var point = new QuickTimerPoint(timestamp, speed, progress);
                basePoints.Push(point);
            }
            else
            {
                var point = new QuickTimerPoint(CompleteTime, speed, 1);
                basePoints.Push(point);
            }
        }

        private double CalculateSpeed(double multiplier)
        {
            return InitSpeed * multiplier;
        }
    }
}
