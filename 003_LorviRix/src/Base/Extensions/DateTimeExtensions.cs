/*
 * Date helpers: a fixed sortable text format, whole seconds elapsed since a nullable time
 * (positive for the past, truncated, 0 for null), and null-propagating addition where null seconds
 * add nothing.
 */
using System;

namespace LorviRix.Base.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToPelbenorTimeString(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static int SecondsFromNow(this DateTime? dateTime)
        {
            if (dateTime == null)
            {
                return 0;
            }

            return (int)(DateTime.UtcNow - dateTime.Value.ToUniversalTime()).TotalSeconds;
        }

        public static DateTime? AddSeconds(this DateTime? dateTime, int? seconds)
        {
            return dateTime?.AddSeconds(seconds ?? default);
        }
    }
}
