/*
 * Layers a writable set of changes over a read-only base dictionary that is never modified. Added
 * or overwritten entries go to _edits, and hidden base keys go to _deletes. Reads check _edits
 * first, then the base unless the key is in _deletes. Any base key that is also in _edits sits in
 * _deletes, and _deletes holds only base keys. Enumeration and Count depend on both rules.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorviRix.Base.Extensions;

namespace LorviRix.Base
{
    /// <summary>
    /// Creates a dictionary that tracks additions, updates and deletes to some
    /// read only base dictionary.
    /// </summary>
    public class DifferencingDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly IReadOnlyDictionary<TKey, TValue> _base;
        private readonly IDictionary<TKey, TValue> _edits;
        private readonly HashSet<TKey> _deletes;

        public DifferencingDictionary(IDictionary<TKey, TValue> @base, IEqualityComparer<TKey> comparer = null) : this(@base.AsReadOnly(), comparer){}

        public DifferencingDictionary(IReadOnlyDictionary<TKey, TValue> @base, IEqualityComparer<TKey> comparer = null)
        {
            if (comparer == null)
            {
                comparer = System.Collections.Generic.EqualityComparer<TKey>.Default;
            }

            _base = @base;
            _edits = new Dictionary<TKey, TValue>(comparer);
            _deletes = new HashSet<TKey>(comparer);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Overridden base keys are in _deletes, so each key appears once, supplied by _edits.
            return _base.Where(i => !_deletes.Contains(i.Key)).Concat(_edits).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            if (ContainsKey(item.Key)) throw new System.ArgumentException("Key already exists.");
            _edits.Add(item);
            if (_base.ContainsKey(item.Key)) _deletes.Add(item.Key);
        }

        public void Clear()
        {
            _edits.Clear();
            // The base stays untouched, and every base key is hidden instead.
            _deletes.UnionWith(_base.Select(i => i.Key));
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            // Checks both key and value, so a base pair counts only while its key is not hidden.
            return _edits.Contains(item) || (!_deletes.Contains(item.Key) && _base.Contains(item));
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            var index = arrayIndex;
            foreach (var i in this) array[index++] = i;
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            var b = _base.ContainsKey(item.Key);
            // A pair is removed only if its value matches too. Any base key is then hidden so the
            // base value does not reappear.
            var result = _edits.Remove(item) || (!_deletes.Contains(item.Key) && _base.Contains(item));
            if (result && b) _deletes.Add(item.Key);
            return result;
        }

        public int Count
        {
            // This works because _deletes holds only base keys. With base {a, b}, after this[a] =
            // 1, _edits and _deletes both hold a, giving 2 - 1 + 1 = 2.
            get { return _base.Count - _deletes.Count + _edits.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool ContainsKey(TKey key)
        {
            return _edits.ContainsKey(key) || (!_deletes.Contains(key) && _base.ContainsKey(key));
        }

        public void Add(TKey key, TValue value)
        {
            if (ContainsKey(key)) throw new System.ArgumentException("Key already exists.");
            _edits.Add(key, value);
            if (_base.ContainsKey(key)) _deletes.Add(key);
        }

        public bool Remove(TKey key)
        {
            // Read before the key is added to _deletes, so a repeat Remove of a base-only key
            // returns false.
            var origHadKey = !_deletes.Contains(key) && _base.ContainsKey(key);
            if (origHadKey) _deletes.Add(key);
            return _edits.Remove(key) || origHadKey;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            // An edit wins over the base. The base is consulted only when the key is absent from
            // _edits and not hidden.
            return _edits.TryGetValue(key, out value) || (!_deletes.Contains(key) && _base.TryGetValue(key, out value));
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (!TryGetValue(key, out value)) throw new KeyNotFoundException();
                return value;
            }
            set
            {
                // Always writes to _edits. Hiding the base key stops enumeration from yielding
                // both values.
                _edits[key] = value;
                if (_base.ContainsKey(key)) _deletes.Add(key);
            }
        }

        public ICollection<TKey> Keys
        {
            // Returns a snapshot list, so changing it does not affect the dictionary.
            get { return this.Select(item => item.Key).ToList(); }
        }

        public ICollection<TValue> Values
        {
            get { return this.Select(item => item.Value).ToList(); }
        }
    }
}
