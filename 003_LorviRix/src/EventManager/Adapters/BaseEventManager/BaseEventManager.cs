using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using LorviRix.Base.Extensions;
using LorviRix.Logging;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.EventManager.Adapters.BaseEventManager
{
    /// <summary>
    /// Synchronous in-process publish and subscribe, keyed by the exact Type passed, not by
    /// inheritance.
    /// </summary>
    public class BaseEventManager : IEventManager
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        #region Underlying Data Structures

        /// <summary>
        /// The values are InternalEvent&lt;X&gt; objects. X can differ from the key when a handler
        /// for a base type subscribed to a derived type.
        /// </summary>
        private Dictionary<Type, object> Events { get; set; }

        private readonly object _lockObj = new Object();

        /// <summary>
        /// The typed wrapper delegates created by the non-generic Subscribe, per event type, so
        /// that the non-generic Unsubscribe can remove them.
        /// </summary>
        private readonly Dictionary<Type, List<KeyValuePair<EventDelegate<IEvent>, Delegate>>> _wrappers = new Dictionary<Type, List<KeyValuePair<EventDelegate<IEvent>, Delegate>>>();
        #endregion // Data Structures

        #region Constructors
        public BaseEventManager()
        {
            Events = new Dictionary<Type, object>();
        }
        #endregion // Constructors

        #region Interface Methods

        public void Publish(object sender, IEvent eventObj)
        {
            Publish(sender, eventObj.GetType(), eventObj);
        }

        public void Publish(object sender, Type type, IEvent eventObj)
        {
            IInternalEvent eventInfo = null;
            // Only the lookup is locked. Handlers run outside the lock, so they can subscribe or
            // publish without deadlocking on it.
            lock (_lockObj)
            {
                if (Events.ContainsKey(type))
                {
                    eventInfo = (IInternalEvent) Events[type];
                }
            }
            if (eventInfo != null)
            {
                eventInfo.TriggerEvent(sender, eventObj);
            }
            else
            {
                Log.DebugFormat("No handler for event {0}", type.AssemblyQualifiedName);
            }
        }

        public void Subscribe<TEvent>(EventDelegate<TEvent> eventDelegate) where TEvent : IEvent
        {
            Subscribe<TEvent>(typeof(TEvent), eventDelegate);
        }

        public void Subscribe<TEvent>(Type t, EventDelegate<TEvent> eventDelegate) where TEvent : IEvent
        {
            // A handler for a base type may subscribe to a derived type. The reverse would give
            // the handler objects it cannot accept.
            if (!typeof(TEvent).IsAssignableFrom(t))
            {
                throw new ArgumentException(string.Format("Cannot subscribe to {0} with a delegate for {1}", t, typeof(TEvent)), "t");
            }

            lock (_lockObj)
            {
                if (!Events.ContainsKey(t))
                {
                    Log.Debug(() => string.Format("Adding InternalEvent<{0}> to Events[{1}]", typeof(TEvent).GetFriendlyName(), t.GetFriendlyName()));
                    // The first subscriber fixes the handler type for this key. A later subscriber
                    // with a different TEvent for the same key fails the cast below.
                    Events[t] = new InternalEvent<TEvent>();
                }
                var eventInfo = (InternalEvent<TEvent>) Events[t];
                eventInfo.AddHandler(eventDelegate);
                Log.Debug(() => string.Format("Subscriber added for event type {0}", t.AssemblyQualifiedName));
            }
        }

        public void Subscribe(Type t, EventDelegate<IEvent> eventDelegate)
        {
            if (!typeof(IEvent).IsAssignableFrom(t))
            {
                throw new ArgumentException(string.Format("Cannot subscribe to {0} because it is not an IEvent", t));
            }

            // Created per call from t. This is the stored type when this overload made the first
            // subscription for t.
            Type internalEventType = typeof(InternalEvent<>).MakeGenericType(new[] { t });

            lock (_lockObj)
            {
                if (!Events.ContainsKey(t))
                {
                    Log.Debug(() => string.Format("Adding InternalEvent<{0}> to Events[{0}]", t.GetFriendlyName()));
                    object eventInfo = Activator.CreateInstance(internalEventType);
                    Events[t] = eventInfo;
                }

                // We are about to do some reflection magic #################################################

                // Our internal dictionary is a Dictionary<Type, object>, so we need to cast to the actual
                // type of the InternalEvent object (InternalEvent<TEvent> for some TEvent), so that we can
                // call the AddHandler() method.  This is 100% type safe, because we are dynamically creating
                // a delegate that matches the type we are subscribing to.  So, we are safe from casting errors.
                //
                // But, rather than require the event handler to subscribe to a generic type, we are
                // requiring the event handler to subscribe to IEvent.  Appreciate the myriad generics going
                // on here:
                //
                //    Event Manager ensures that AddHandler only gets handlers with the correct type.
                //
                //    Event Manager wants to provide a way for exact typed subscribers
                //    (id est, subscribers that take an ImageMonitorStartCommand) which will not get broadcast
                //    events and event subscribers (subscribers that take an IEvent) which will get broadcast
                //    events, but type IEvent.
                //
                //    Additionally, Event Manager does not want to require a generic argument when calling
                //    subscribe.
                //
                //    So, we use the DelegateWrapper to hide the type from the caller of subscribe

                // Create the delegate that Subscribe will take
                Type genericDelegateType = typeof(EventDelegate<>).MakeGenericType(new[] { t });
                // Create the wrapper to make the typed delegate
                Type wrapperType = typeof(DelegateWrapper<>).MakeGenericType(new[] { t });
                // The wrapper adapts an IEvent handler to EventDelegate<t>, so it can join the
                // typed multicast delegate.
                object wrapper = Activator.CreateInstance(wrapperType, new object[] { eventDelegate });
                MethodInfo wrappedCall = wrapperType.GetMethod("CallDelegate");
                Delegate wrapperDelegate = Delegate.CreateDelegate(genericDelegateType, wrapper, wrappedCall);

                // Create a reference to the AddHandler method, so that we can call the generic method of an InternalEvent<T>
                internalEventType.GetMethod("AddHandler").Invoke(Events[t], new object[] { wrapperDelegate });

                List<KeyValuePair<EventDelegate<IEvent>, Delegate>> wrappers;
                if (!_wrappers.TryGetValue(t, out wrappers))
                {
                    wrappers = new List<KeyValuePair<EventDelegate<IEvent>, Delegate>>();
                    _wrappers[t] = wrappers;
                }
                wrappers.Add(new KeyValuePair<EventDelegate<IEvent>, Delegate>(eventDelegate, wrapperDelegate));

                Log.Debug(() => string.Format("Subscriber added for event type {0}", t.AssemblyQualifiedName));
            }
        }

        /// <summary>
        /// Bridges a typed invocation to an IEvent handler. Each call passes through unchanged
        /// apart from the static type.
        /// </summary>
        private class DelegateWrapper<TEvent> where TEvent : IEvent
        {
            readonly EventDelegate<IEvent> _eventDelegate;

            public DelegateWrapper(EventDelegate<IEvent> eventDelegate)
            {
                _eventDelegate = eventDelegate;
            }

            public void CallDelegate(object sender, TEvent eventObj)
            {
                _eventDelegate(sender, eventObj);
            }
        }

        /// <summary>
        /// Removal needs the same delegate instance, or an equal delegate (same target and method),
        /// as the one subscribed.
        /// </summary>
        public void Unsubscribe<TEvent>(EventDelegate<TEvent> eventDelegate) where TEvent : IEvent
        {
            Unsubscribe<TEvent>(typeof(TEvent), eventDelegate);
        }

        private void Unsubscribe<TEvent>(Type t, EventDelegate<TEvent> eventDelegate) where TEvent : IEvent
        {
            if (!typeof(TEvent).IsAssignableFrom(t))
            {
                throw new ArgumentException(string.Format("Cannot unsubscribe frome {0} with a delegate for {1}", t, typeof(TEvent)), "t");
            }

            lock (_lockObj)
            {
                // An unknown type is logged and ignored rather than thrown.
                if (!Events.ContainsKey(t))
                {
                    Log.ErrorFormat("Unsubscribing from an event that does not have a handler.");
                    return;
                }

                var eventInfo = (InternalEvent<TEvent>)Events[t];
                eventInfo.RemoveHandler(eventDelegate);
                Log.DebugFormat("Subscriber removed for event type {0}", t.AssemblyQualifiedName);
            }
        }

        public void Unsubscribe(Type t, EventDelegate<IEvent> eventDelegate)
        {
            if (!typeof(IEvent).IsAssignableFrom(t))
            {
                throw new ArgumentException(string.Format("Cannot subscribe to {0} because it is not an IEvent", t));
            }

            lock (_lockObj)
            {
                if (!Events.ContainsKey(t))
                {
                    Log.ErrorFormat("Unsubscribing from an event that does not have a handler.");
                    return;
                }

                List<KeyValuePair<EventDelegate<IEvent>, Delegate>> wrappers;
                int index = _wrappers.TryGetValue(t, out wrappers) ? wrappers.FindLastIndex(w => w.Key == eventDelegate) : -1;
                if (index >= 0)
                {
                    Events[t].GetType().GetMethod("RemoveHandler").Invoke(Events[t], new object[] { wrappers[index].Value });
                    wrappers.RemoveAt(index);
                }
                else
                {
                    var eventInfo = (InternalEvent<IEvent>)Events[t];
                    eventInfo.RemoveHandler(eventDelegate);
                }
                Log.DebugFormat("Subscriber removed for event type {0}", t.AssemblyQualifiedName);
            }
        }

        public void Reset()
        {
            Log.DebugFormat("Clearing {0} event handlers.", Events.Count);
            Events.Clear();
            _wrappers.Clear();
        }

        #endregion //Interface Methods
    }
}
