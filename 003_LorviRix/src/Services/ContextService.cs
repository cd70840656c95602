/*
 * Holds an ambient value of type T in an AsyncLocal, so it follows awaits and stays separate
 * between concurrent async flows. Set stores a new value and returns a handle built from the
 * previous value and the setter, which lets scopes nest.
 */
using System;
using System.Threading;
using LorviRix.Base;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    public class ContextService<T> : IContextService<T>
    {
        private readonly AsyncLocal<T> _asyncLocal = new AsyncLocal<T>();

        private T GetValue()
        {
            return _asyncLocal.Value;
        }

        private void SetValue(T context)
        {
            _asyncLocal.Value = context;
        }

        public IDisposable Set(T context)
        {
            var old = Current;
            SetValue(context);
            return ScopedAction.Create(old, SetValue);
        }

        public T Current => GetValue();
    }
}
