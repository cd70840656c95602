/*
 * Publishes events on timers through IEventManager. Start gives every scheduled event a one-shot
 * thread-pool wait on its signal that times out after its Period, then publishes at once those
 * marked IssueAtStartup. Each timeout publishes a fresh event and registers the wait again, so
 * Period is read anew every round; setting the signal instead re-registers without publishing.
 * Stop clears ProcessEvents and unregisters and closes each signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.EventManager.Scheduler
{
    public class Scheduler : IScheduler
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IEventManager _eventManager;
        private readonly IList<IScheduledEvent> _scheduledEvents;

        private bool ProcessEvents { get; set; }

        public Scheduler(IEventManager eventManager, IList<IScheduledEvent> scheduledEvents)
        {
            _eventManager = eventManager;
            _scheduledEvents = scheduledEvents;
        }

        public void Start()
        {
            ProcessEvents = true;
            Log.DebugFormat("Start() called");
            foreach (var scheduledEvent in _scheduledEvents)
            {
                RegisterForScheduledPeriod(scheduledEvent);
            }
            // Startup events are published after all timers are registered, on the calling thread.
            foreach (var scheduledEvent in _scheduledEvents.Where(x => x.IssueAtStartup))
            {
                Log.DebugFormat("Executing Startup Event: {0}", scheduledEvent.EventType);
                _eventManager.Publish(this, scheduledEvent.EventType, scheduledEvent.CreateEvent());
            }
            Log.DebugFormat("Start() completed");
        }

        public void Stop()
        {
            ProcessEvents = false;
            foreach (var scheduledEvent in _scheduledEvents)
            {
                scheduledEvent.Handle.Unregister(scheduledEvent.EventSignal);
                scheduledEvent.EventSignal.Close();
            }
        }

        public void Register(IScheduledEvent theEvent)
        {
            _scheduledEvents.Add(theEvent);
            // An event added after Start is timed straight away; the same call before Start also
            // registers it, and Start then registers it a second time.
            RegisterForScheduledPeriod(theEvent);
        }

        private void RegisterForScheduledPeriod(IScheduledEvent scheduledEvent)
        {
            // Unregistering the previous wait keeps an older registration from firing alongside
            // the new one.
            if (scheduledEvent.Handle != null)
            {
                scheduledEvent.Handle.Unregister(null);
            }

            TimeSpan period = scheduledEvent.Period;
            scheduledEvent.Handle =
                ThreadPool.RegisterWaitForSingleObject(scheduledEvent.EventSignal, FireEvent, scheduledEvent, period, executeOnlyOnce: true);

            Log.DebugFormat("Schedule '{0}' to fire in {1}", scheduledEvent.EventType.Name, period);
        }

        private void FireEvent(object state, bool timedOut)
        {
            try
            {
                // A callback that arrives after Stop does nothing and does not register again.
                if (!ProcessEvents)
                    return;

                var scheduledEvent = state as IScheduledEvent;
                if (scheduledEvent == null)
                    return;

                // A wake by the signal rather than a timeout only re-registers, so Period is
                // recomputed; TimeOfWeekScheduledEvent.SetTime relies on this.
                if (timedOut)
                {
                    Log.DebugFormat("Firing event '{0}'.", scheduledEvent.EventType.Name);
                    _eventManager.Publish(this, scheduledEvent.EventType, scheduledEvent.CreateEvent());
                    var firedEvent = scheduledEvent as INotifyFiredEvent;
                    if (firedEvent != null)
                    {
                        firedEvent.EventFired();
                    }
                }

                RegisterForScheduledPeriod(scheduledEvent);
            }
            catch (Exception e)
            {
                // An exception, including one thrown by Period, is logged here, and the event is
                // then not registered again and stops firing.
                Log.Error("Caught an exception while processing a scheduled event: ", e);
            }
        }
    }
}
