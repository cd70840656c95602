/*
 * Equality comparer that judges items only by a key taken from each, such as comparing records by
 * an id in Distinct or a HashSet. The static class lets Create infer TKey from the lambda. Equals
 * and GetHashCode both go through the same key comparer, so they stay consistent.
 */
using System;
using System.Collections.Generic;

namespace LorviRix.Base
{
    public static class KeyEqualityComparer<T>
    {
        public static IEqualityComparer<T> Create<TKey>(
            Func<T, TKey> extractKeyFunc,
            IEqualityComparer<TKey> keyComparer = null
        )
        {
            return new KeyEqualityComparer<TKey, T>(
                extractKeyFunc
                , keyComparer
            );
        }
    }

    public class KeyEqualityComparer<TKey, T> : IEqualityComparer<T>
    {
        private readonly Func<T, TKey> _extractKeyFunc;
        private readonly IEqualityComparer<TKey> _keyComparer;

        public KeyEqualityComparer(
            Func<T, TKey> extractKeyFunc,
            IEqualityComparer<TKey> keyComparer = null
        )
        {
            _extractKeyFunc = extractKeyFunc;
            // Without a key comparer, the key type's default equality is used.
            _keyComparer = keyComparer ?? System.Collections.Generic.EqualityComparer<TKey>.Default;
        }

        public bool Equals(T x, T y)
        {
            return _keyComparer.Equals(_extractKeyFunc(x)
                , _extractKeyFunc(y));
        }

        public int GetHashCode(T obj)
        {
            return _keyComparer.GetHashCode(_extractKeyFunc(obj));
        }
    }
}
