/*
 * Two-level in-memory cache: an outer key maps to a dictionary of values by long id, and the
 * overloads without an id use id 0, so Lookup(key) and Lookup(key, 0) share a slot. Adding
 * overwrites, lookups of missing entries return default(T), and there is no locking.
 */
using System.Collections.Generic;
using System.Linq;
using LorviRix.Base.Interfaces;
namespace LorviRix.Base
{
    public class SimpleCache : ICache
    {
        private readonly Dictionary<object, Dictionary<long, object>> _cache;
        public SimpleCache()
        {
            _cache = new Dictionary<object, Dictionary<long, object>>();
        }

        public T Lookup<T>(object key)
        {
            if (_cache.ContainsKey(key) && _cache[key].ContainsKey(0))
                return (T) _cache[key][0];
            return default(T);
        }

        public T Lookup<T>(object key, long id)
        {
            if (_cache.ContainsKey(key) && _cache[key].ContainsKey(id))
                return (T) _cache[key][id];
            return default(T);
        }

        public void Add(object key, object value)
        {
            if (!_cache.ContainsKey(key))
            {
                _cache[key] = new Dictionary<long, object>();
            } 
            _cache[key][0] = value;
        }
        public void Add(object key, long id, object value)
        {
            if (!_cache.ContainsKey(key))
            {
                _cache[key] = new Dictionary<long, object>();
            } 
            _cache[key][id] = value;
        }

        public void Remove(object key)
        {        
            if (_cache.ContainsKey(key))
            {
                // Drops every id stored under the key.
                _cache.Remove(key);
            }
        }
        public void Remove(object key, long id)
        {
            if (_cache.ContainsKey(key) && _cache[key].ContainsKey(id))
            {
                // The inner dictionary stays even when this empties it.
                _cache[key].Remove(id);
            }
        }
    }
}
