/*
 * Declares a publish-and-subscribe event manager that works by event type, plus the typed handler
 * delegate it calls.
 */
using System;

namespace LorviRix.EventManager.Interfaces
{
    /// <summary>
    /// Contravariant in TEvent, so a handler for IEvent can be passed where a handler for a
    /// specific event type is expected.
    /// </summary>
    public delegate void EventDelegate<in TEvent>( object sender, TEvent eventObj ) where TEvent : IEvent;

    public interface IEventManager
    {
        void Publish( Object sender, IEvent eventObj );
        /// <summary>
        /// Takes the event type explicitly, so it may differ from the runtime type of eventObj.
        /// </summary>
        void Publish( Object sender, Type type, IEvent eventObj );

        void Subscribe( Type t, EventDelegate<IEvent> eventDelegate );
        void Subscribe<TEvent>( EventDelegate<TEvent> eventDelegate ) where TEvent : IEvent;
        void Subscribe<TEvent>( Type t, EventDelegate<TEvent> eventDelegate ) where TEvent : IEvent;

        void Unsubscribe<TEvent>( EventDelegate<TEvent> eventDelegate ) where TEvent : IEvent;
        void Unsubscribe( Type t, EventDelegate<IEvent> eventDelegate );

        void Reset();
    }
}
