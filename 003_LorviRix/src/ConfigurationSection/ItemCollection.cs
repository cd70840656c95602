using System;
using System.Configuration;

namespace LorviRix.ConfigurationSection
{
    /// <summary>
    /// A configuration element collection for item to gather elements
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ItemCollection<T> : ConfigurationElementCollection where T : ItemsToGatherElement, new()
    {
        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        /// <summary>
        /// When overridden in a derived class, gets the element key for a specified configuration element.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Object"/> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"/>.
        /// </returns>
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"/> to return the key for. </param>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The cast requires every element in this collection to be a T, which CreateNewElement
            // guarantees for elements parsed from configuration.
            var service = (T)element;
            return GetKey(service);
        }

        /// <summary>
        /// Gets the <see cref="T"/> with the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="T"/>.
        /// </value>
        public new T this[int index]
        {
            get { return (T)BaseGet(index); }
            // The setter replaces the element at the index; an index equal to Count appends.
            set
            {
                // BaseGet throws for an index that is out of range, so the setter cannot append
                // past the end.
                if (BaseGet(index) != null)
                    BaseRemove(index);
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Gets the <see cref="T"/> with the specified name.
        /// </summary>
        /// <value>
        /// The <see cref="T"/>.
        /// </value>
        public new T this[string name]
        {
            get { return (T)BaseGet(name); }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public new int Count { get { return base.Count; } }

        /// <summary>
        /// Gets the index of the <paramref name="service"/>.
        /// </summary>
        /// <param name="service">The <see cref="T"/>.</param>
        /// <returns>The index of the <see cref="T"/></returns>
        public int IndexOf(T service)
        {
            return BaseIndexOf(service);
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <param name="service">The <see cref="T"/>.</param>
        /// <returns>The name of the <see cref="T"/></returns>
        private static string GetKey(T service)
        {
            // Value is the key, so two entries with the same value clash, and the string indexer
            // looks elements up by Value.
            return service.Value;
        }
    }
}
