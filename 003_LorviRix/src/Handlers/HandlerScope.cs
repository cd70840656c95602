/*
 * Ties container lifetime scopes to nested handler calls on the current thread. Each HandlerScope
 * pushes itself onto a thread-static stack when created and pops itself when disposed. The
 * accessor gives the container one lifetime scope per innermost HandlerScope, created on first
 * request and disposed when that HandlerScope exits.
 */
using System;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Lifestyle.Scoped;
using Castle.Windsor;

namespace LorviRix.Handlers
{
    public sealed class HandlerScope : IDisposable
    {
        private bool disposed;

        public HandlerScope()
        {
            HandlerScopeAccessor.ScopeEntered(this);
        }

        public void Dispose()
        {
            // Repeated Dispose calls are ignored, so a scope is popped at most once.
            if (!disposed)
            {
                HandlerScopeAccessor.ScopeExit(this);
                disposed = true;
            }
        }

    }
    
    
    public sealed class HandlerScopeAccessor : IScopeAccessor, IDisposable
    {
        private bool disposed;
        /// <summary>
        /// Must run inside a HandlerScope on the same thread: a thread that never entered one gives
        /// a null key, which ConcurrentDictionary rejects, and an emptied stack makes Peek throw.
        /// </summary>
        public ILifetimeScope GetScope(CreationContext context)
        {
            var currentScope = CurrentScope();

            return Collection.GetOrAdd(currentScope, id => new DefaultLifetimeScope());
        }
        /// <summary>
        /// Disposes the lifetime scopes still held for every thread and empties the shared
        /// dictionary; the thread stacks are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                foreach (var existingScope in Collection)
                {
                    existingScope.Value.Dispose();
                }
                Collection.Clear();
                disposed = true;
            }
        }

        /// <summary>
        /// Scopes must close in reverse order of opening, on the thread that opened them; otherwise
        /// this throws before changing anything.
        /// </summary>
        internal static void ScopeExit(HandlerScope scope)
        {
            if (_threadScope.Peek() != scope)
            {
                throw new InvalidOperationException("HandlerHelperScope popping scope that wasn't pushed!");
            }
            _threadScope.Pop();

            ILifetimeScope existingScope;
            // A scope that never had a lifetime scope requested has no entry, so nothing is
            // disposed.
            if (Collection.TryRemove(scope, out existingScope))
            {
                existingScope.Dispose();
            }

        }

        internal static void ScopeEntered(HandlerScope scope)
        {
            if (_threadScope == null)
            {
                _threadScope = new System.Collections.Generic.Stack<HandlerScope>();
            }
            _threadScope.Push(scope);
        }

        private static HandlerScope CurrentScope()
        {
            if (_threadScope == null)
            {
                return null;
            }
            return _threadScope.Peek();
        }

        /// <summary>
        /// Shared across threads and keyed by HandlerScope object identity.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<HandlerScope, ILifetimeScope> Collection =
            new System.Collections.Concurrent.ConcurrentDictionary<HandlerScope, ILifetimeScope>();

        [ThreadStatic]
        private static System.Collections.Generic.Stack<HandlerScope> _threadScope;
    }

}
