/*
 * Builds a one-line "Name: value" text of an object's public readable properties for logging. The
 * first call for each compile-time type T reflects over that type once, filters and orders its
 * properties by LogAttribute, and caches the array in a map shared by all threads under a lock.
 * Later calls reuse the cached array. Primitive and string values print as they are, and any other
 * value is serialized to XML with DataContractSerializer, with a bracketed ToString fallback when
 * that throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using LorviRix.Contract.Attributes;

namespace LorviRix.Handlers
{
    public static class CommandQueryHelper
    {
        private const string Separator = ", ";
        /// <summary>
        /// Keyed by typeof(T), not by the target's runtime type, so an object passed as a base type
        /// shows only the base type's properties.
        /// </summary>
        private static readonly Dictionary<System.Type, PropertyInfo[]> TypeMap = new Dictionary<System.Type, PropertyInfo[]>();

        public static string GetPropertiesAsString<T>(T target)
        {
            var targetType = typeof(T);

            // The check and the insert share one lock so two threads can't both build an entry.
            // Each array is stored once and not modified afterwards.
            lock (TypeMap)
            {
                if (!TypeMap.ContainsKey(targetType))
                {
                    TypeMap[targetType] = GetProperties(targetType);
                }
            }

            return InternalGetStringForProperties(target);
        }

        private static PropertyInfo[] GetProperties(System.Type targetType)
        {
            var props = targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => p);

            var results = new List<PropertyInfoContainer>();
            foreach (var propertyInfo in props)
            {
                // If the first LogAttribute has ShouldLog false, the property is dropped.
                // Otherwise its DisplayOrder becomes the sort key, and unattributed properties
                // keep int.MaxValue.
                var attributes = propertyInfo.GetCustomAttributes(typeof(LogAttribute), true);
                var displayOrder = int.MaxValue;

                if (attributes.Length > 0)
                {
                    var attr = attributes[0] as LogAttribute;

                    if (attr != null)
                    {
                        if (!attr.ShouldLog)
                        {
                            continue;
                        }

                        displayOrder = attr.DisplayOrder;
                    }
                }

                // GetGetMethod() with no argument returns only a public getter, so write-only
                // properties and those with a non-public get are skipped.
                if (propertyInfo.GetGetMethod() == null)
                {
                    continue;
                }
                
                results.Add(new PropertyInfoContainer
                {
                    PropertyInfo = propertyInfo,
                    DisplayOrder = displayOrder
                });
            }

            // OrderBy is stable, so equal orders keep reflection order. Example: A with order 2, B
            // unattributed and C with order 1 come out as C, A, B.
            return results.OrderBy(p => p.DisplayOrder).Select(p => p.PropertyInfo).ToArray();
        }

        private static string InternalGetStringForProperties<T>(T target)
        {
            PropertyInfo[] props;
            lock (TypeMap)
            {
                props = TypeMap[typeof(T)];
            }
            // Example: Id = 5 and Name = "x" give "Id: 5, Name: x". A type with no kept properties
            // gives an empty string.
            return string.Join(Separator, System.Array.ConvertAll(props, prop => string.Format("{0}: {1}", prop.Name, GetValue(target, prop))));
        }

        private static object GetValue<T>(T target, PropertyInfo prop)
        {
            var propType = prop.PropertyType;
            var val = prop.GetValue(target, null);
            
            // Decimal, DateTime, enums and nullables are not IsPrimitive, so they take the
            // serializer path.
            if (propType.IsPrimitive || propType == typeof(string))
            {
                return val;
            }

            try
            {
                var serializer = new DataContractSerializer(propType);

                using (var ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, val);
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (SerializationException e)
            {
                Log.WarnFormat("Serialization Error: {0}", e.Message);
            }
            catch (System.Exception e)
            {
                Log.WarnFormat("Unexpected Error: {0}", e.Message);
            }

            // Reached only after serialization threw. A null value gives "[]".
            return string.Format("[{0}]", val);
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        internal class PropertyInfoContainer
        {
            public PropertyInfoContainer()
            {
                DisplayOrder = int.MaxValue;
            }

            public PropertyInfo PropertyInfo { get; set; }
            public int DisplayOrder { get; set; }
        }
    }
}
