/*
 * Instance wrapper for static Task helpers: it runs delegates with or without cancellation,
 * combines tasks with WhenAll and WhenAny, waits synchronously, delays, and makes completed tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LorviRix.Interfaces
{
    public interface ITaskUtil
    {
        Task WhenAll(IEnumerable<Task> tasks);
        Task<TResult[]> WhenAll<TResult>(IEnumerable<Task<TResult>> tasks);
        Task Run(Action action);
        Task Run(Action action, CancellationToken cancellationToken);
        /// <summary>
        /// The Func&lt;Task&gt; overloads return a plain Task rather than a nested one.
        /// </summary>
        Task Run(Func<Task> function);
        Task Run(Func<Task> function, CancellationToken cancellationToken);
        Task<TResult> Run<TResult>(Func<TResult> function);
        Task<TResult> Run<TResult>(Func<TResult> function, CancellationToken cancellationToken);
        Task<TResult> Run<TResult>(Func<Task<TResult>> function);
        Task<TResult> Run<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken);
        Task<TResult> FromResult<TResult>(TResult result);
        /// <summary>
        /// The result is the first task to finish, not its value, so it has to be awaited again to
        /// get the value.
        /// </summary>
        Task<Task<TResult>> WhenAny<TResult>(IEnumerable<Task<TResult>> tasks);
        Task<Task> WhenAny(IEnumerable<Task> tasks);
        Task Delay(TimeSpan delay, CancellationToken cancellationToken);
        void WaitAll(params Task[] tasks);
        int WaitAny(Task[] tasks, int millisecondsTimeout, CancellationToken cancellationToken);
    }

}
