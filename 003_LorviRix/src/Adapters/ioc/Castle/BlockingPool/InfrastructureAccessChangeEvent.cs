using System;

namespace LorviRix.Adapters.ioc.Castle.BlockingPool
{
    /// <summary>
    /// Each pool receiving this event retires its instances; the pool does not read the id.
    /// </summary>
    [Serializable]
    public class InfrastructureAccessChangeEvent : LorviRix.EventManager.Interfaces.IEvent
    {
        public long InfrastructureId { get; set; }
    }
}
