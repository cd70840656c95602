using LorviRix.Interfaces;
using LorviRix.Lifecycle;

namespace LorviRix.Interfaces
{
    /// <summary>
    /// This interface exists solely to handle factory based releases.
    /// If you look up IStatusNotification directly (not through IOC)
    /// will not recieve a query that is dependency injected, instead it will
    /// see the mock (application wide) query and will guarantee that the contextId
    /// injected is null, and the errors are not written to the work ticket.
    /// </summary>
    public interface IStatusNotificationFactory : IRelease
    {
        /// <summary>
        /// Creating through the factory gives each caller its own injected notification context.
        /// </summary>
        IStatusNotification Create();
    }
}
