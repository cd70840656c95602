/*
 * Adds a Debug overload whose message delegate runs only when debug logging is enabled, so no
 * formatting is done otherwise.
 */
using System;
using log4net;

namespace LorviRix.Logging
{
    public static class Log4NetExtensionMethods
    {
        public static void Debug(this ILog log, Func<string> logFormatter)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug(logFormatter());
            }
        }
    }
}
