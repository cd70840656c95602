/*
 * TaskFactory methods behind an interface, marked with a Duck attribute that names TaskFactory.
 * They start work with or without state, a result or a cancellation token, and wrap an
 * IAsyncResult with its end method.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping;

namespace LorviRix.Interfaces
{
    [Duck(typeof(TaskFactory))]
    public interface ITaskFactory
    {
        Task<T> StartNew<T>(Func<T> function);
        Task<T> StartNew<T>(Func<object, T> function, object state);
        Task StartNew(Action action);
        Task StartNew(Action<object> action, object state);
        Task<T> StartNew<T>(Func<T> function, CancellationToken cancellationToken);
        Task FromAsync(IAsyncResult asyncResult, Action<IAsyncResult> endMethod);
    }
}
