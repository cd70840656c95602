using LorviRix.Lifecycle;
using System;

namespace LorviRix.Interfaces
{
    public interface IPeriodicActionFactory : IRelease
    {
        /// <summary>
        /// dueTime is the delay before the first run, and period is the time between runs.
        /// </summary>
        IPeriodicAction Create(Action action, TimeSpan dueTime, TimeSpan period);
    }

    /// <summary>
    /// An action that runs periodically until it is disposed.
    /// </summary>
    public interface IPeriodicAction : IDisposable
    {
    }
}
