namespace LorviRix.EventManager.Interfaces
{
    /// <summary>
    /// Marks an event that the event manager publishes.
    /// </summary>
    public interface IEvent
    {
    }
}
