/*
 * Writes the current thread's managed id in brackets, such as "[7]", into log4net patterns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using log4net.Util;

namespace LorviRix.Logging
{
    public class ThreadIdConverter : PatternConverter
    {
        /// <summary>
        /// Write the managed id of the current thread to the output. 
        /// </summary>
        protected override void Convert(TextWriter writer, object state)
        {
            try
            {
                var id = Thread.CurrentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture);
                writer.Write("[{0}]", id);
            }
            catch (Exception exception)
            {
                // A failure is written into the log line itself instead of being thrown, so
                // logging continues.
                writer.Write("Exception while write thread id. {0}", exception);
            }
        }

    }
}
