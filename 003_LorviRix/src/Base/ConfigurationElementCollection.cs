using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace LorviRix.Base
{
    /// <summary>
    /// A configuration collection of T elements, keyed by the element's IsKey property (each
    /// element is its own key when it has none).
    /// </summary>
    public class ConfigurationElementCollection<T> : System.Configuration.ConfigurationElementCollection, IEnumerable<T>
        where T : ConfigurationElement, new()
    {
        /// <summary> The element with this key, or null. </summary>
        public new T this[string key] => (T)BaseGet(key);

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            var key = element.ElementInformation.Properties.Cast<PropertyInformation>().FirstOrDefault(p => p.IsKey);
            return key != null ? key.Value : element;
        }

        public new IEnumerator<T> GetEnumerator()
        {
            for (var i = 0; i < Count; i++)
            {
                yield return (T)BaseGet(i);
            }
        }
    }
}
