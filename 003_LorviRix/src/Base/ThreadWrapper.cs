/*
 * Wraps thread, thread-pool and task delegates so any exception they throw is logged and swallowed
 * instead of escaping onto the worker thread; StackOverflowException and OutOfMemoryException are
 * rethrown.
 */
using log4net;
using log4net.Config;
using System;
using System.Reflection;
using System.Threading;

namespace LorviRix.Base
{
    public static class ThreadWrapper
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static WaitOrTimerCallback GetCallback(WaitOrTimerCallback callback)
        {
            // The wrapped callback runs only when the returned delegate is invoked, with its
            // arguments passed through.
            return (o, c) => WrapperMethod(() => callback.Invoke(o, c));
        }
        public static WaitCallback GetCallback(WaitCallback callback)
        {
            return o => WrapperMethod(() => callback.Invoke(o));
        }
        public static ParameterizedThreadStart GetThreadStart(ParameterizedThreadStart callback)
        {
            return o => WrapperMethod(() => callback.Invoke(o));
        }
        public static ThreadStart GetThreadStart(ThreadStart callback)
        {
            return () => WrapperMethod(() => callback.Invoke());
        }
        public static Action GetTaskAction(Action action)
        {
            return () => WrapperMethod(action);
        }
        private static void WrapperMethod(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (StackOverflowException) { throw; }   // Can not even catch this exception.
            catch (OutOfMemoryException) { throw; }     // Can not take any action in this case.
            catch (Exception e)
            {
                // After logging, the wrapper returns normally, so a task run from GetTaskAction
                // completes rather than faulting and callers see no error.
                Log.Error("Unhandled exception! ", e);
            }
        }
    }
}
