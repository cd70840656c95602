/*
 * Lazy<T> that also implements ILazy<T>, so code can depend on the interface. Each constructor
 * forwards unchanged to the matching Lazy<T> constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using LorviRix.Base.Interfaces;

namespace LorviRix.Base
{
    [ExcludeFromCodeCoverage]
    public class LazyEx<T>
        :
            Lazy<T>,
            ILazy<T>
    {
        public LazyEx()
        {
        }

        public LazyEx(Func<T> valueFactory)
            : base(valueFactory)
        {
        }

        public LazyEx(bool isThreadSafe)
            : base(isThreadSafe)
        {
        }

        public LazyEx(LazyThreadSafetyMode mode)
            : base(mode)
        {
        }

        public LazyEx(Func<T> valueFactory, bool isThreadSafe)
            : base(valueFactory, isThreadSafe)
        {
        }

        public LazyEx(Func<T> valueFactory, LazyThreadSafetyMode mode)
            : base(valueFactory, mode)
        {
        }

        /// <summary>
        /// These explicit implementations forward to the inherited members, so reading through
        /// ILazy&lt;T&gt; triggers the same one-time creation as Value.
        /// </summary>
        T ILazy<T>.Value => Value;
        bool ILazy<T>.IsValueCreated => IsValueCreated;
    }
}
