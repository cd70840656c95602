using System;
using System.Threading;
using LorviRix.Base;

namespace LorviRix.Security
{
    /// <summary>
    /// The purpose of DelayedExecutionThread is to allowed the specified callback to be invoked after a given
    /// time delay has passed.
    /// </summary>
    public class DelayedExecutionThread
    {
        private WaitHandle WaitObject { get; set; }
        private RegisteredWaitHandle WaitHandle { get; set; }
        private WaitOrTimerCallback Callback { get; set; }
        private object State { get; set; }
        private TimeSpan Delay { get; set; }

        /// <summary>
        /// Creates an instance of the DelayedExecutionThread and prepares it for execution.
        /// </summary>
        /// <param name="delay">The time delay to wait before executing the callback.</param>
        /// <param name="callback">The callback that should be invoked after passing the delay period.</param>
        /// <param name="state">The argument to pass to the callback if so desired.</param>
        public DelayedExecutionThread(TimeSpan delay, WaitOrTimerCallback callback, object state)
        {
            // Nothing sets this event, so the wait always ends by timeout and the callback
            // receives timedOut = true.
            WaitObject = new ManualResetEvent(false);
            Callback = callback;
            State = state;
            Delay = delay;
        }

        /// <summary>
        /// Starts the internal delay thread and begins the process of waiting and then invoking 
        /// the specified callback.
        /// </summary>
        public void Execute()
        {
            // With executeOnlyOnce set to true, the callback runs once. Calling Execute again
            // registers another wait and replaces WaitHandle.
            WaitHandle = ThreadPool.RegisterWaitForSingleObject(WaitObject, ThreadWrapper.GetCallback(DelayedExecution), State, Delay, true);
        }

        private void DelayedExecution(object state, bool timedOut)
        {
            // Runs on a thread-pool thread. The registration is released only after the user
            // callback returns.
            Callback.Invoke(state, timedOut);
            WaitHandle.Unregister(WaitObject);
        }
    }
}
