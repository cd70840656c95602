/*
 * Thin instance wrapper over thread sleep, thread pool queuing, the UTC clock and an interval
 * timer, so callers depend on ICoreHelperService instead of static calls.
 */
using System;
using System.Threading;

namespace LorviRix.Services
{
    public class CoreHelperService : ICoreHelperService
    {
        public void ThreadSleep(TimeSpan timeout)
        {
            // The cast truncates, so a span of 1.9 ms sleeps 1 ms.
            Thread.Sleep((int)timeout.TotalMilliseconds);
        }

        public void ThreadPoolQueueWorkItem(WaitCallback waitCallback, object context)
        {
            ThreadPool.QueueUserWorkItem(waitCallback, context);
        }

        public DateTime UtcNow => DateTime.UtcNow;

        public ITimer InvokeOnInterval(Action action, TimeSpan interval)
        {
            return new TimerFacade(action, interval);
        }
    }
}
