/*
 * Contracts for a scheduler that is started, stopped and given events to raise. Each registered
 * event supplies its period, a startup flag, its event type, a factory for event instances, and a
 * wait handle that signals it.
 */
using System;

namespace LorviRix.EventManager.Interfaces
{
    using System;
    using System.Threading;

    public interface IScheduler
    {
        void Start();
        void Stop();

        void Register(IScheduledEvent theEvent);
    }

    public interface IScheduledEvent
    {
        bool IssueAtStartup { get; }
        TimeSpan Period { get; }
        Type EventType { get; }

        IEvent CreateEvent();
        EventWaitHandle EventSignal { get; }
        /// <summary>
        /// The only settable member; it holds the RegisteredWaitHandle that goes with EventSignal.
        /// </summary>
        RegisteredWaitHandle Handle { get; set; }
    }

    /// <summary>
    /// A scheduled event that raises events of type T.
    /// </summary>
    public interface IScheduledEvent<T> : IScheduledEvent
        where T : IEvent
    {
    }

    public interface ITimeOfWeekScheduledEvent<T> : IScheduledEvent<T>
        where T : IEvent
    {
        /// <summary>
        /// Sets the weekly slot as a weekday plus an integer hour of the day.
        /// </summary>
        void SetTime(DayOfWeek dayOfWeek, int hourOfDay);
    }
}
