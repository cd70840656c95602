/*
 * A scheduled event that fires weekly at a set day and hour; its Period is the time left until the
 * next such moment, measured from the current local time.
 */
using System;
using LorviRix.EventManager.Interfaces;
using LorviRix.EventManager.Scheduler;

namespace LorviRix.EventManager.Scheduler
{
    /// <typeparam name="T"></typeparam>
    public class TimeOfWeekScheduledEvent<T> : ScheduledEvent<T>, ITimeOfWeekScheduledEvent<T> where T : IEvent, new()
    {
        private DayOfWeek _dayOfWeek;
        /// <summary>
        /// -1 marks the time as unset, and Period throws until SetTime is called.
        /// </summary>
        private int _hourOfDay = -1;

        public TimeOfWeekScheduledEvent() : base(issueAtStartup: false)
        {
        }

        public void SetTime(DayOfWeek dayOfWeek, int hourOfDay)
        {
            _dayOfWeek = dayOfWeek;
            _hourOfDay = hourOfDay;
            // Setting the signal wakes the scheduler's wait so Period is computed again with the
            // new time.
            EventSignal.Set();
        }

        protected virtual DateTime CurrentTime
        {
            get { return DateTime.Now; }
        }

        public override TimeSpan Period
        {
            get
            {
                if (_hourOfDay == -1)
                    throw new InvalidOperationException("TimeOfWeekScheduledEvent must have its time set before being used");

                DateTime now = CurrentTime;
                int dayDiff = (int) _dayOfWeek - (int) now.DayOfWeek;
                // Example: target Monday, now Friday gives 1 - 5 = -4, so 3 days ahead.
                dayDiff = dayDiff < 0 ? dayDiff + 7 : dayDiff; // Account for wrap

                int hourDiff = _hourOfDay - now.Hour;
                // Example: target Monday 9:00, now Monday 10:30:00.000 gives 0 days, -1 hour and
                // -30 minutes, which is negative, so 7 days are added for 6 days 22:30.
                var diff = new TimeSpan(dayDiff, hourDiff, -now.Minute, -now.Second, -now.Millisecond);
                if (diff < TimeSpan.Zero)
                {
                    diff = diff.Add(TimeSpan.FromDays(7));
                }
                return diff;
            }
        }
    }
}
