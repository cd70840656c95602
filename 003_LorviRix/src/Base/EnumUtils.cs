/*
 * Parses a string into a nullable enum, returning null instead of throwing when nothing matches.
 */
using System;
using System.Linq;

namespace LorviRix.Base
{
    public static class EnumUtils
    {
        public static T? Parse<T>(string input) where T : struct
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("Generic Type'T' must be an Enum");
            }

            // Compares only trimmed, upper-cased member names, so numeric strings and unknown
            // names return null.
            if (!string.IsNullOrEmpty(input)
                && Enum.GetNames(typeof(T)).Any(
                    e => e.Trim().ToUpperInvariant() == input.Trim().ToUpperInvariant()))
            {
                return (T)Enum.Parse(typeof(T), input, ignoreCase: true);
            }

            return null;
        }
    }
}
