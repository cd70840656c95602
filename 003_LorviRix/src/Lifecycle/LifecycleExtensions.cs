/*
 * Adds an extension method that wraps any releasable factory in a ResultHolder, so the result of
 * one factory method is held together with the factory.
 */
using System;

namespace LorviRix.Lifecycle
{
    public static class LifecycleExtensions
    {
        public static ResultHolder<TFactory, TResult> ScopeResultOf<TFactory, TResult>(this TFactory factory, Func<TFactory, TResult> method)
            where TFactory : class, IRelease where TResult : class
        {
            return new ResultHolder<TFactory, TResult>(factory, method);
        }

    }
}
