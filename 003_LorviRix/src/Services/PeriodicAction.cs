using System;
using System.Threading;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    /// <summary>
    /// Runs an action after dueTime and then every period until it is disposed.
    /// </summary>
    public class PeriodicAction : IPeriodicAction
    {
        private readonly Timer _timer;

        public PeriodicAction(Action action, TimeSpan dueTime, TimeSpan period)
        {
            _timer = new Timer(_ => action(), null, dueTime, period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
