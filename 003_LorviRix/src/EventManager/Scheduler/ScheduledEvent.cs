/*
 * Forms the shared base for scheduled events: it fixes the event type T, creates new T instances
 * on request, and holds an auto-reset signal and a registered wait handle, leaving only Period to
 * subclasses.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.EventManager.Scheduler
{
    [ExcludeFromCodeCoverage]
    public abstract class ScheduledEvent<T> : IScheduledEvent where T : IEvent, new()
    {
        protected ScheduledEvent(bool issueAtStartup = false)
        {
            // Starts unsignalled, so a wait on it blocks until Set is called.
            EventSignal = new AutoResetEvent(false);
            IssueAtStartup = issueAtStartup;
        }

        public Type EventType => typeof(T);
        public abstract TimeSpan Period { get; }

        public virtual IEvent CreateEvent() => new T();

        public EventWaitHandle EventSignal { get; protected set; }
        public RegisteredWaitHandle Handle { get; set; }

        public bool IssueAtStartup { get; }
    }
}
