using System;
using System.Collections.Generic;
using System.Linq;
using LorviRix.Base.Attributes;
using LorviRix.ResourceManagement.Interfaces;

namespace LorviRix.Base.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// A DescriptionAttribute for an enum.
        /// </summary>
        public static DescriptionAttribute GetDescriptionAttribute(this Enum value)
        {
            Type type = value.GetType();
            // A combined flag value or an undefined number has no field of that name, so fi is
            // null.
            System.Reflection.FieldInfo fi = type.GetField(value.ToString());
            if (fi == null)
            {
                throw new NotSupportedException(value.ToString());
            }

            // Only our own DescriptionAttribute is read here. A value with no such attribute, or
            // one that is not a single named member such as a combined flag value, throws
            // NotSupportedException.
            var attributes = fi.GetCustomAttributes(typeof (DescriptionAttribute), false) as DescriptionAttribute[];

            if (attributes != null && attributes.Length > 0)
                return attributes[0];

            throw new NotSupportedException(value.ToString());
        }

        /// <summary>
        /// Returns the string value of an enum.  First checks system.componentmodel.descriptionattribute decorator
        /// then our descriptionattribute decorator then falls back to the standard string representation.
        /// </summary>
        public static string GetStringValue(this Enum value)
        {
            Type type = value.GetType();
            System.Reflection.FieldInfo fi = type.GetField(value.ToString());
            if (fi == null)
            {
                // Values with no matching field, such as combined flags, fall back to their plain
                // string form.
                return value.ToString();
            }

            //First check standard .net DescriptionAttribute
            var cmAttributes = fi.GetCustomAttributes(typeof (System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute[];
            if (cmAttributes != null && cmAttributes.Length > 0)
            {
                return cmAttributes[0].Description;
            }
            else
            {
                //Then check our custom attribute
                var attributes = fi.GetCustomAttributes(typeof(LorviRix.Base.Attributes.DescriptionAttribute), false) as DescriptionAttribute[];
                return (attributes != null && attributes.Length > 0) ? attributes[0].Description : value.ToString();
            }
        }

        /// <summary>
        /// Only our DescriptionAttribute is read here; the framework DescriptionAttribute is not
        /// checked.
        /// </summary>
        public static string GetStringValue(this Enum value, IResourceLocator resourceLocator)
        {
            // Get the type
            Type type = value.GetType();

            // Get fieldinfo for this type
            System.Reflection.FieldInfo fi = type.GetField(value.ToString());
            if (fi == null)
            {
                return value.ToString();
            }

            // Get the stringvalue attributes
            var attributes = fi.GetCustomAttributes(typeof(LorviRix.Base.Attributes.DescriptionAttribute), false) as DescriptionAttribute[];
            var stringValue = value.ToString();
            if (attributes.Length > 0)
            {
                // A resource key on the attribute takes precedence over its literal Description.
                stringValue = GetStringValue(value, attributes[0], resourceLocator);
            }

            // Return the first if there was a match.
            return stringValue;
        }

        private static string GetStringValue(Enum value, DescriptionAttribute descriptionAttribute, IResourceLocator resourceLocator)
        {
            string stringValue = value.ToString();
            if (string.IsNullOrEmpty(descriptionAttribute.ResourceKey))
            {
                // An empty Description also falls back to the member name.
                if (!string.IsNullOrEmpty(descriptionAttribute.Description))
                    stringValue = descriptionAttribute.Description;
            }
            else
            {
                if (resourceLocator == null)
                {
                    // The locator is only required when the attribute carries a resource key;
                    // attributes without one work with a null locator.
                    throw new ArgumentNullException("resourceLocator");
                }

                stringValue = resourceLocator.GetString(descriptionAttribute.ResourceKey);

                // A missing resource falls back to the member name, not to the attribute's
                // Description.
                if (stringValue == null)  //Still nothing?  just use the default
                    stringValue = value.ToString();
            }

            return stringValue;
        }

        /// <summary>
        /// Tests whether all flags in the flags parameter are set in value.
        /// Used in place of Enum.HasFlag.
        /// </summary>
        /// <typeparam name="T">T must be an enumerated type</typeparam>
        /// <param name="value">Contains flags to check for in the value of an enumerated type T</param>
        /// <param name="flags">Contains more flags that T may contain set</param>
        /// <returns>True if flags is set in value</returns>
        public static bool IsSet<T>(this T value, T flags) where T : struct
        {
            //Ensure that T is an enumerated type
            Type type = typeof(T);
            // The struct constraint admits any value type, so the enum check has to happen at run
            // time.
            if (!type.IsEnum) throw new ArgumentException("The type parameter T must be an enum type.");

            //Find the underlying type of the Enum
            Type underlyingType = Enum.GetUnderlyingType(type);

            if (underlyingType.Equals(typeof(int)))
            {
                // Each case unboxes the boxed T to the enum's exact underlying type, so an int
                // enum must use the int lambda or the cast fails. All bits of flags must be
                // present: flags 0b0110 on value 0b0111 is true, on 0b0101 false.
                return BoxUnbox(value, flags, (int a, int b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(sbyte)))
            {
                return BoxUnbox(value, flags, (sbyte a, sbyte b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(byte)))
            {
                return BoxUnbox(value, flags, (byte a, byte b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(short)))
            {
                return BoxUnbox(value, flags, (short a, short b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(ushort)))
            {
                return BoxUnbox(value, flags, (ushort a, ushort b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(uint)))
            {
                return BoxUnbox(value, flags, (uint a, uint b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(long)))
            {
                return BoxUnbox(value, flags, (long a, long b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(ulong)))
            {
                return BoxUnbox(value, flags, (ulong a, ulong b) => (a & b) == b);
            }
            else if (underlyingType.Equals(typeof(char)))
            {
                return BoxUnbox(value, flags, (char a, char b) => (a & b) == b);
            }
            else
            {
                throw new ArgumentException("Unknown enum underlying type " + underlyingType.Name + ".");
            }
        }

        private static bool BoxUnbox<T>(object value, object flags, Func<T, T, bool> op)
        {
            return op((T)value, (T)flags);
        }

        public static IList<T> GetValues<T>() where T : struct
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException("Type '" + type.Name + "' is not an enum");
            }

            var list = new List<T>();
            // Enum member values are the literal (const) fields. The instance field that holds the
            // underlying value is not literal, so it is excluded. Order follows reflection field
            // order.
            var values = type.GetFields().Where(field => field.IsLiteral);

            foreach (var field in values)
            {
                object value = field.GetValue(type);
                list.Add((T)value);
            }
            // The result is an array typed as IList, so Add and Remove throw.
            return list.ToArray();
        }

        public static object[] GetValues(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Type '" + enumType.Name + "' is not an enum");
            }

            var list = enumType.GetFields().Where(field => field.IsLiteral).Select(field => field.GetValue(null));

            return list.ToArray();
        }

        public static string GetQualifiedName(this Enum value, string seperator = ".")
        {
            // For example, Color.Red with the default separator gives "Color.Red". A combined
            // flags value formats as its comma list.
            return string.Format("{0}{1}{2}", value.GetType().Name, seperator, value);
        }

        /// <summary>
        /// Used to split a set of flags into each flag that is set.  Ignores the Zero/default case.
        /// 
        /// Note: You can always look at this set and further look for the same flags already set in 
        /// the composite other set.  Eg: var theUnion = set1.GetSetFlags() | set2.GetSetFlags() and
        /// then check member by member
        /// </summary>
        /// <typeparam name="T">The enum flags type - required to be something that CompareTo can perform on</typeparam>
        /// <param name="value">The set of flags to split (Can call .HasFlag() as well to check for type T member existence)</param>
        public static IEnumerable<T> GetSetFlags<T>(this T value) where T : struct, IComparable
        {
            //Get the zero value for T
            T zeroValue = (T)Enum.ToObject(typeof(T), 0);

            //Return each flag that is set in value
            return GetValues<T>().Where(f => f.CompareTo(zeroValue) != 0 && value.IsSet(f));
        }
    }
}
