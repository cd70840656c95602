/*
 * An internal hook that raises one event, given a sender and the event object.
 */
using System;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.EventManager.Adapters.BaseEventManager
{
    internal interface IInternalEvent
    {
        void TriggerEvent(Object sender, IEvent eventObj);
    }
}
