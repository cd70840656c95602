/*
 * Holds a scheduled event whose period can be changed while running; SetPeriod stores the new
 * value, which Period then returns, and signals the wait handle owned by the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LorviRix.EventManager.Interfaces;


namespace LorviRix.EventManager.Scheduler
{
    [ExcludeFromCodeCoverage]
    public class AdjustablePeriodScheduleEvent<T> : ScheduledEvent<T>, IAdjustablePeriodScheduleEvent<T>
        where T : IEvent, new()
    {
        private TimeSpan _period = TimeSpan.FromMilliseconds(-1);

        public AdjustablePeriodScheduleEvent(bool issueAtStartup = false) : base(issueAtStartup)
        {
        }
        
        public void SetPeriod(TimeSpan period)
        {
            _period = period;
            // Set on the auto-reset signal lets exactly one wait complete, after which the signal
            // resets itself.
            EventSignal.Set();
        }

        public override TimeSpan Period => _period;
    }
}
