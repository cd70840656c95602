using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LorviRix.Base.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Wraps rather than copies, so later changes to the source show through.
        /// </summary>
        public static IReadOnlyDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dictionary) 
            => new ReadOnlyDictionary<TKey, TValue>(dictionary);
        /// <summary>
        /// A convenience method that returns a default value when the requested key does not exist.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, 
            TKey key, TValue @default = default(TValue))
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : @default;
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary,
            TKey key, TValue @default = default(TValue))
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : @default;
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary,
            TKey key, TValue @default = default(TValue))
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : @default;
        }

        /// <summary>
        /// Dictionary implements both IDictionary and IReadOnlyDictionary, so without this overload
        /// the call would be ambiguous. The same holds for ConcurrentDictionary above.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary,
            TKey key, TValue @default = default(TValue))
            => GetValueOrDefault((IReadOnlyDictionary<TKey, TValue>) dictionary, key, @default);

        public static T AddOrUpdate<T, TKey, TValue>(this T dictionary, TKey key, TValue value) where T : IDictionary<TKey, TValue>
        {
            dictionary[key] = value;
            return dictionary;
        }
        public static T AddOrUpdate<T, TKey, TValue>(this T dictionary, KeyValuePair<TKey, TValue> item) where T : IDictionary<TKey, TValue>
            => dictionary.AddOrUpdate(item.Key, item.Value);

        /// <summary>
        /// A null items leaves the dictionary unchanged, and later duplicate keys overwrite earlier
        /// ones. The class constraint lets ?. yield T.
        /// </summary>
        public static T AddOrUpdateRange<T, TKey, TValue>(this T dictionary, IEnumerable<KeyValuePair<TKey, TValue>> items)
            where T : class, IDictionary<TKey, TValue>
            => items?.Aggregate(dictionary, (d, item) => d.AddOrUpdate(item)) ?? dictionary;

        /// <summary>
        /// Removes all keys from the IDictionary that are in other.
        /// </summary>
        /// <param name="dictionary">The dictionary too remove from.</param>
        /// <param name="other">The items to remove.</param>
        public static void ExceptWith<TKey, TValue>(this IDictionary<TKey,TValue> dictionary, IEnumerable<TKey> other) 
        {
            // Keys absent from the dictionary are skipped.
            foreach (var key in other)
            {
                dictionary.Remove(key);
            }
        }

        /// <summary>
        /// Removes all keys from the IDictionary that are NOT in other.
        /// </summary>
        /// <param name="dictionary">The dictionary to remove from.</param>
        /// <param name="other">The keys to keep.</param>
        public static void IntersectWith<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<TKey> other)
        {
            // Holds the keys absent from other. It is materialized before removing, since removing
            // while Dictionary.Keys is being enumerated throws.
            var intersection = dictionary.Keys.Except(other).ToList();
            dictionary.ExceptWith(intersection);
        }

        /// <summary>
        /// Gets a value. If not found it will add using default ctor and return the added value.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue: new()
            => dictionary.GetOrAdd(key, k => new TValue());

        /// <summary>
        /// Gets a value. If not found it will add the created value with createFunc and return it.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> createFunc)
        {
            // ConcurrentDictionary gets its own atomic GetOrAdd. There, createFunc may still run
            // more than once, and only one result is kept.
            if (dictionary is ConcurrentDictionary<TKey, TValue> concurrentDictionary)
            {
                return concurrentDictionary.GetOrAdd(key, createFunc);
            }

            // This path is not atomic. If createFunc adds the key itself, Add throws
            // ArgumentException.
            if (!dictionary.TryGetValue(key, out TValue existingValue))
            {
                existingValue = createFunc(key);
                dictionary.Add(key, existingValue);
            }

            return existingValue;
        }
    }
}
