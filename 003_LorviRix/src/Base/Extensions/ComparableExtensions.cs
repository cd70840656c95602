/*
 * AtMost caps a value from above: it returns max when value compares greater, otherwise value, so
 * equal inputs return value.
 */
using System;

namespace LorviRix.Base.Extensions
{
    public static class ComparableExtensions
    {
        public static T AtMost<T>(this T value, T max) where T: IComparable
        {
            if (value.CompareTo(max) > 0)
            {
                return max;
            }

            return value;
        }
    }
}
