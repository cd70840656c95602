/*
 * Writes the last dot-separated segment of the logger name into log4net patterns. The name is cut
 * to a maximum length that is read once from the MaxLoggerLength setting (default 18) and cached.
 */
using System.IO;
using log4net.Core;
using log4net.Util;
using LorviRix.Base;

namespace LorviRix.Logging
{
    public class LoggerPaddedConverter : PatternConverter
    {
        private static int? _maxLength = null;
        public static int MaxLength
        {
            get
            {
                // The setting is read on first use only, and later calls reuse the cached static
                // value.
                if (!_maxLength.HasValue)
                {
                    _maxLength = AppSettings.GetSetting("MaxLoggerLength", 18);
                }

                return _maxLength.Value;
            }
        }

        private static string GetLoggerClassName(string loggerName)
        {
            var index = loggerName.LastIndexOf('.');
            // With no dot, LastIndexOf returns -1 and Substring(0) keeps the whole name. For
            // example, "A.B.Worker" gives "Worker".
            return loggerName.Substring(index + 1);
        }

        protected override void Convert(TextWriter writer, object state)
        {
            var loggingEvent = state as LoggingEvent;
            if (loggingEvent == null)
            {
                writer.Write("<InvalidLogger>");
                return;
            }

            var loggerName = GetLoggerClassName(loggingEvent.LoggerName);

            // With the default of 18, a 25-character name keeps its first 18 characters.
            loggerName = loggerName.Length > MaxLength ? loggerName.Substring(0, MaxLength) : loggerName;
            writer.Write(loggerName);
        }

    }
}
