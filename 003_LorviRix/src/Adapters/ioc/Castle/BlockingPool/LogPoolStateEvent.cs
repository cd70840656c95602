using LorviRix.EventManager;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.BlockingPool
{
    /// <summary>
    /// This event carries no data; publishing it makes each subscribed pool log its counts.
    /// </summary>
    public class LogPoolStateEvent : IEvent
    {
    }
}
