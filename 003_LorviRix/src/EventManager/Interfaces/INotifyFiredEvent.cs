/*
 * Contract for being told, with no arguments, that an event has fired.
 */
namespace LorviRix.EventManager.Interfaces
{
    public interface INotifyFiredEvent
    {
        void EventFired();
    }
}
