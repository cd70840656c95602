using System;
using System.Threading;

namespace LorviRix.Services
{
    /// <summary>
    /// Goes through these wrappers instead of Thread, ThreadPool and DateTime directly so tests can
    /// substitute time and scheduling.
    /// </summary>
    public interface ICoreHelperService
    {
        /// <summary>
        /// Sleeps for the specified timeout.
        /// </summary>
        /// <param name="timeout"></param>
        void ThreadSleep( TimeSpan timeout );
        /// <summary>
        /// Queues the thread pool work item.
        /// </summary>
        /// <param name="waitCallback">The wait callback.</param>
        /// <param name="context">The context.</param>
        void ThreadPoolQueueWorkItem(WaitCallback waitCallback, object context);
        /// <summary>
        /// Utilizes the UTC
        /// </summary>
        DateTime UtcNow { get; }
        /// <summary>
        /// Invokes the on interval.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="interval">The interval.</param>
        /// <returns>ITimer.</returns>
        ITimer InvokeOnInterval(Action action, TimeSpan interval);
    }
}
