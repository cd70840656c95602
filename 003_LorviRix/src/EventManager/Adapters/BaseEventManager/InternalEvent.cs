/*
 * Holds the handlers for one event type TEvent as a multicast delegate. BaseEventManager keeps one
 * instance per type and triggers it through IInternalEvent with an untyped event, which is cast to
 * TEvent here.
 */
using System.Reflection;
using LorviRix.EventManager.Adapters.BaseEventManager;
using LorviRix.EventManager.Interfaces;
using log4net;

namespace LorviRix.EventManager.Adapters.BaseEventManager
{
    internal class InternalEvent<TEvent> : IInternalEvent where TEvent : IEvent
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private event EventDelegate<TEvent> Event;

        #region Interface Methods

        public void AddHandler(EventDelegate<TEvent> handler)
        {
            Event += handler;
        }

        public void RemoveHandler(EventDelegate<TEvent> handler)
        {
            Event -= handler;
        }

        public void TriggerEvent(object sender, IEvent eventObj)
        {
            Log.DebugFormat("Publishing Event {0} -> {1}", eventObj.GetType().Name, eventObj);
            if (Event != null)
            {
                // The cast throws InvalidCastException if the event is not a TEvent; handlers run
                // on the calling thread in the order they were added.
                Event(sender, (TEvent) eventObj);
            }
        }

        #endregion //Interface Methods
    }
}
