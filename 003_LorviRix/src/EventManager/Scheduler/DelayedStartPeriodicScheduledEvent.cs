/*
 * Gives a scheduled event whose first period is the start delay passed in; once EventFired has
 * been called, every later period is the normal period.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LorviRix.EventManager.Interfaces;


namespace LorviRix.EventManager.Scheduler
{
    [ExcludeFromCodeCoverage]
    public class DelayedStartPeriodicScheduledEvent<T> : ScheduledEvent<T>, INotifyFiredEvent
        where T : IEvent, new()
    {
        private readonly TimeSpan _normalPeriod;
        private TimeSpan _period;

        public DelayedStartPeriodicScheduledEvent(TimeSpan delayedStartMinutes,
            TimeSpan normalPeriod) : base(false)
        {
            _normalPeriod = normalPeriod;
            _period = delayedStartMinutes;
        }

        public override TimeSpan Period => _period;

        public void EventFired()
        {
            // One-way switch: repeated calls keep the normal period, and nothing restores the
            // delay.
            _period = _normalPeriod;
        }
    }
}
