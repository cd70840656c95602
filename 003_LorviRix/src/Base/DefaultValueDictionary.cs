using System.Collections;
using System.Collections.Generic;

namespace LorviRix.Base
{
    public static class DefaultValueDictionaryExtensions
    {
        /// <summary>
        /// A view of the dictionary in which a missing key reads as the default value, through
        /// the indexer and TryGetValue alike.
        /// </summary>
        public static IDictionary<TKey, TValue> WithDefaultValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue defaultValue)
        {
            return new DefaultValueDictionary<TKey, TValue>(dictionary, defaultValue);
        }

        private class DefaultValueDictionary<TKey, TValue> : IDictionary<TKey, TValue>
        {
            private readonly IDictionary<TKey, TValue> _inner;
            private readonly TValue _defaultValue;

            public DefaultValueDictionary(IDictionary<TKey, TValue> inner, TValue defaultValue)
            {
                _inner = inner;
                _defaultValue = defaultValue;
            }

            public TValue this[TKey key]
            {
                get { return _inner.TryGetValue(key, out var value) ? value : _defaultValue; }
                set { _inner[key] = value; }
            }

            public bool TryGetValue(TKey key, out TValue value)
            {
                value = this[key];
                return true;
            }

            public ICollection<TKey> Keys => _inner.Keys;
            public ICollection<TValue> Values => _inner.Values;
            public int Count => _inner.Count;
            public bool IsReadOnly => _inner.IsReadOnly;
            public void Add(TKey key, TValue value) => _inner.Add(key, value);
            public void Add(KeyValuePair<TKey, TValue> item) => _inner.Add(item);
            public void Clear() => _inner.Clear();
            public bool Contains(KeyValuePair<TKey, TValue> item) => _inner.Contains(item);
            public bool ContainsKey(TKey key) => _inner.ContainsKey(key);
            public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) => _inner.CopyTo(array, arrayIndex);
            public bool Remove(TKey key) => _inner.Remove(key);
            public bool Remove(KeyValuePair<TKey, TValue> item) => _inner.Remove(item);
            public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => _inner.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
