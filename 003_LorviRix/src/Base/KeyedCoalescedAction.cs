/*
 * Keeps one CoalescedAction per key, so repeated firing of a key goes to that key's coalescer.
 * Each Fire raises a counter, each run of the action lowers it, and the entry is dropped when the
 * count reaches zero.
 */
using System;
using System.Collections.Generic;
using LorviRix.Base.Interfaces;

namespace LorviRix.Base
{
    public class KeyedCoalescedAction<TKey, TContext> : IKeyedCoalescedAction<TKey, TContext>
    {
        public void Fire(TKey key, TContext context, Action<TContext> action)
        {
            lock (_actionsLock)
            {
                // Context and action are captured only when the key has no entry; later Fire calls
                // for a live key reuse the first call's context and action.
                if (!_actions.ContainsKey(key))
                    _actions[key] = new CoalescedAction<KeyAndContext>(DoAction, new KeyAndContext
                    {
                        RefCnt = 0,
                        Key = key,
                        Context = context,
                        Action = action
                    });
                _actions[key].Context.RefCnt++;
                _actions[key].Fire();
            }
        }

        private void DoAction(KeyAndContext context)
        {
            context.Action.Invoke(context.Context);
            lock (_actionsLock)
            {
                // Post-decrement: the entry is removed when the count was 1 before this run. The
                // action above runs before the lock is taken.
                if (_actions[context.Key].Context.RefCnt-- == 1)
                    _actions.Remove(context.Key);
            }
        }

        private readonly object _actionsLock = new object();
        private readonly IDictionary<TKey, CoalescedAction<KeyAndContext>> _actions = new Dictionary<TKey, CoalescedAction<KeyAndContext>>();

        private class KeyAndContext
        {
            public int RefCnt;

            public TKey Key { get; set; }
            public TContext Context { get; set; }
            public Action<TContext> Action { get; set; }
        }
    }
}
