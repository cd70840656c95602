/*
 * Starts a fluent repeat configuration for an action or a function, sync or async, with or without
 * a result.
 */
using System;
using System.Threading.Tasks;

namespace LorviRix.Interfaces
{
    public interface IExecutionService
    {
        IRepeatExecution Repeat(Action action);
        IAsyncRepeatExecution Repeat(Func<Task> action);
        IRepeatExecution<T> Repeat<T>(Func<T> function);
        IAsyncRepeatExecution<T> Repeat<T>(Func<Task<T>> function);
    }
}
