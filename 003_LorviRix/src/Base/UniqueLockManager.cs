/*
 * Serializes callers that use equal keys while different keys proceed independently; AquireLockFor
 * takes the lock immediately and passes Release to ScopedAction.Create with it. One lock object
 * per key lives in the dictionary only while a thread holds or waits for it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using LorviRix.Base.Interfaces;



namespace LorviRix.Base
{
    public class UniqueLockManager<TKey> : IUniqueLockManager<TKey>
    {
        private class UniqueLock
        {
            internal UniqueLock(TKey key)
            {
                Key = key;
                ReferenceCount = 0;
            }

            public TKey Key { get; private set; }
            public int ReferenceCount;
        }

        public IDisposable AquireLockFor(TKey key)
        {
            return ScopedAction.Create(
                Aquire(key),
                Release);
        }

        private UniqueLock Aquire(TKey key)
        {
            UniqueLock uniqueLock;

            // exisiting locks will be used, and initialize lock object for given key
            lock (_uniqueLockDictionary)
            {
                if (!_uniqueLockDictionary.TryGetValue(key, out uniqueLock))
                {
                    _uniqueLockDictionary.Add(key, uniqueLock = new UniqueLock(key));
                }

                // Counting before Monitor.Enter includes waiters, so the entry is not removed
                // while a thread waits on it; Monitor is reentrant, so the same thread can take
                // one key twice.
                uniqueLock.ReferenceCount++;
            }

            // start lock
            Monitor.Enter(uniqueLock);

            return uniqueLock;
        }

        /// <summary>
        /// Monitor.Exit must run on the thread that entered, so the lock must be released on the
        /// acquiring thread.
        /// </summary>
        private void Release(UniqueLock uniqueLock)
        {
            // complete lock
            Monitor.Exit(uniqueLock);

            lock (_uniqueLockDictionary)
            {
                uniqueLock.ReferenceCount--;
                // Dropping idle keys keeps the dictionary from growing.
                if (uniqueLock.ReferenceCount == 0)
                {
                    // remove target key when lock is complete for target key
                    _uniqueLockDictionary.Remove(uniqueLock.Key);
                }
            }
        }

        private readonly Dictionary<TKey, UniqueLock> _uniqueLockDictionary = new System.Collections.Generic.Dictionary<TKey, UniqueLock>();
    }
}
