/*
 * Runs as a container-started service that, between Start and Stop, logs each unhandled exception
 * in the current application domain: its message, whether the runtime is terminating, and the
 * class and method of every stack frame.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Castle.Core;
using log4net;

namespace LorviRix.Handlers
{
    public class UnhandledExceptionLoggingService : IStartable
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public void Start()
        {
            Log.InfoFormat("UnhandledExceptionLoggingService registering");
            // Start and Stop must pair up: each Start adds another subscription, so after two
            // Starts every exception is logged twice until two Stops.
            AppDomain.CurrentDomain.UnhandledException += Handle;
        }

        public void Stop()
        {
            Log.InfoFormat("UnhandledExceptionLoggingService unregistering");
            AppDomain.CurrentDomain.UnhandledException -= Handle;
        }


        private static void Handle(Object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception) args.ExceptionObject;
            Log.ErrorFormat("!!!! UNHANDLED EXCEPTION !!!!");
            Log.ErrorFormat("Runtime terminating: {0}", args.IsTerminating);
            Log.ErrorFormat("{0}", e.Message);
            // The frames come from the exception's own trace, starting where it was thrown.
            StackTrace trace = new StackTrace(e);
            for (int i = 0; i < trace.FrameCount; i++)
            {
                StackFrame sf = trace.GetFrame(i);
                MethodBase frame = sf.GetMethod();

                Log.ErrorFormat("Frame {0} Class {1} Method {2}", i, frame.DeclaringType, frame);
            }
        }
    }
}
