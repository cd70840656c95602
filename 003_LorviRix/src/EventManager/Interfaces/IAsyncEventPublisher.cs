/*
 * Publishes events with a sender, optionally under an explicit type, with the same signatures as
 * the Publish overloads of IEventManager.
 */
using System;

namespace LorviRix.EventManager.Interfaces
{
    public interface IAsyncEventPublisher
    {
        void Publish(Object sender, IEvent eventObj);
        void Publish( Object sender, Type type, IEvent eventObj );
    }
}
