/*
 * Async forms of repeat execution: they are configured fluently, cancelled by a CancellationToken,
 * and run by awaiting Execute, with or without a result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LorviRix.Interfaces
{
    public interface IAsyncRepeatExecution<TResult> : IRepeatExecutionConfig<TResult, IAsyncRepeatExecution<TResult>, CancellationToken>
    {
        Task<TResult> Execute();
    }

    public interface IAsyncRepeatExecution : IRepeatExecutionConfig<IAsyncRepeatExecution, CancellationToken>
    {
        Task Execute();
    }
}
