/*
 * Gives a scheduled event with a fixed period, set once in the constructor and returned unchanged
 * by Period.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LorviRix.EventManager.Interfaces;


namespace LorviRix.EventManager.Scheduler
{
    [ExcludeFromCodeCoverage]
    public class PeriodicScheduledEvent<T> : ScheduledEvent<T> where T : IEvent, new()
    {
        public PeriodicScheduledEvent(TimeSpan period, bool issueAtStartup = false)
            : base(issueAtStartup)
        {
            Period = period;
        }

        public override TimeSpan Period { get; }
    }
}
