using System;
using LorviRix.Base.Interfaces;

namespace LorviRix.Lifecycle
{
    public class ResultHolder<TFactory, TResult> : ReleaseScopedObjectHolder<TFactory, TResult>, IDisposableValue<TResult>
        where TFactory : class, IRelease where TResult : class
    {
        /// <summary>
        /// The service is created once, eagerly, during construction.
        /// </summary>
        public ResultHolder(TFactory factory, Func<TFactory, TResult> createService) : base(factory, createService(factory))
        {
        }

        /// <summary>
        /// Returns the service as value that keeps response factory in scope
        /// </summary>
        public TResult Value
        {
            get { return ScopedObject; }
        }
    }
}
