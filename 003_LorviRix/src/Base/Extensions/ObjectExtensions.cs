using System;
using System.Linq;

namespace LorviRix.Base.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Every readable public property as "Name=Value", comma separated, optionally after the
        /// type's name.
        /// </summary>
        public static string ToDebugString(this object obj, bool includeTypeName)
        {
            var properties = obj.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => $"{p.Name}={p.GetValue(obj)}");
            var text = string.Join(", ", properties);
            return includeTypeName ? $"{obj.GetType().GetFriendlyName()}: {text}" : text;
        }

        /// <summary>
        /// The function of the object, or the default value when the object is null.
        /// </summary>
        public static TResult With<T, TResult>(this T obj, Func<T, TResult> func, TResult defaultValue = default(TResult))
            where T : class
        {
            return obj == null ? defaultValue : func(obj);
        }

        /// <summary>
        /// The object seen as the interface T.
        /// </summary>
        public static T AsInterface<T>(this object obj) where T : class
        {
            return (T)obj;
        }
    }
}
