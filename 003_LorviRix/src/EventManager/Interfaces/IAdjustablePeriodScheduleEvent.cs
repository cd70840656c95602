using System;

namespace LorviRix.EventManager.Interfaces
{
    /// <summary>
    /// Schedules events on a regular basis.
    /// Allows change in the default period.
    /// Period change logic is implemented in derived classes.
    /// </summary>
    /// <typeparam name="T">An event class that implements IEvent.</typeparam>
    public interface IAdjustablePeriodScheduleEvent<T> : IScheduledEvent<T> where T : IEvent
    {
        /// <summary>
        /// Allows you to change the default period
        /// </summary>
        new void SetPeriod(TimeSpan period);
    }
}
