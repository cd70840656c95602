using System;
using System.Linq;

namespace LorviRix.Base.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The type's name as C# writes it, generic arguments included, e.g. "Dictionary&lt;String, Int32&gt;".
        /// </summary>
        public static string GetFriendlyName(this Type type)
        {
            if (!type.IsGenericType)
            {
                return type.Name;
            }

            var name = type.Name.Substring(0, type.Name.IndexOf('`'));
            return $"{name}<{string.Join(", ", type.GetGenericArguments().Select(GetFriendlyName))}>";
        }

        /// <summary>
        /// True for the signed and unsigned integer types.
        /// </summary>
        public static bool IsIntegral(this Type type)
        {
            return type == typeof(sbyte) || type == typeof(byte) || type == typeof(short) || type == typeof(ushort)
                   || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong);
        }
    }
}
