/*
 * Computes a period that runs from now to the top of the next hour by the local clock.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LorviRix.EventManager.Interfaces;


namespace LorviRix.EventManager.Scheduler
{
    [ExcludeFromCodeCoverage]
    public class HourlyScheduledEvent<T> : ScheduledEvent<T>
        where T : IEvent, new()
    {
        public HourlyScheduledEvent(bool issueAtStartup = false) : base(issueAtStartup)
        {
        }

        /// <summary>
        /// At 14:25:40 this gives 35 minutes, ending at 15:00:40, since seconds are ignored; at
        /// 14:00 it gives 60 minutes.
        /// </summary>
        public override TimeSpan Period => TimeSpan.FromMinutes(60 - DateTime.Now.Minute);
    }
}
