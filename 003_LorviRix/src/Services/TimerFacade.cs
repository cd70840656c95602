using System;
using System.Threading;

namespace LorviRix.Services
{
    /// <summary>
    /// Invokes an action every interval between Start and Stop, on a System.Threading.Timer.
    /// </summary>
    public class TimerFacade : ITimer
    {
        private readonly Timer _timer;
        private readonly TimeSpan _interval;

        public TimerFacade(Action action, TimeSpan interval)
        {
            _interval = interval;
            _timer = new Timer(_ => action(), null, Timeout.Infinite, Timeout.Infinite);
        }

        public void Start()
        {
            _timer.Change(_interval, _interval);
        }

        public void Stop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }
}
