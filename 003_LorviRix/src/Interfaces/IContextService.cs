/*
 * Sets a context value, returns an IDisposable, and exposes the current value.
 */
using System;
using LorviRix.Base;

namespace LorviRix.Interfaces
{
    public interface IContextService<T>
    {
        IDisposable Set(T context);
        T Current { get; }
    }
}
