/*
 * Fluent contracts for repeating an action or a function. Each configuration method returns
 * TDerived, the concrete builder type, so calls chain before Execute runs. While takes an
 * exception predicate or a plain condition, Until a result predicate, Every an interval, For a
 * timeout, and CanceledBy a token.
 */
using System;
using System.Threading;

namespace LorviRix.Interfaces
{
    public interface IRepeatExecution : IRepeatExecutionConfig<IRepeatExecution, CancellationToken>
    {
        void Execute();
        Action AsAction();
    }

    public interface IRepeatExecution<out TResult> : IRepeatExecutionConfig<TResult, IRepeatExecution<TResult>, CancellationToken>
    {
        TResult Execute();
        Func<TResult> AsFunction();
    }

    /// <summary>
    /// Self-referencing constraint: TDerived must itself be a config base with the same token type,
    /// so each chained call keeps returning the concrete builder.
    /// </summary>
    public interface IRepeatExecutionConfigBase<out TDerived, in TCancellationToken>
        where TDerived : IRepeatExecutionConfigBase<TDerived, TCancellationToken>
    {
        TDerived While(Func<Exception, bool> predicate);
        TDerived Every(TimeSpan interval);
        TDerived For(TimeSpan timeout);
        TDerived CanceledBy(TCancellationToken ct);
    }

    public interface IRepeatExecutionConfig<out TDerived, in TCancellationToken> : IRepeatExecutionConfigBase<TDerived, TCancellationToken>
        where TDerived : IRepeatExecutionConfigBase<TDerived, TCancellationToken>
    {
        TDerived While(Func<bool> predicate);
    }

    public interface IRepeatExecutionConfig<out TResult, out TDerived, in TCancellationToken> : IRepeatExecutionConfigBase<TDerived, TCancellationToken>
        where TDerived : IRepeatExecutionConfigBase<TDerived, TCancellationToken>
    {
        TDerived Until(Func<TResult, bool> predicate);
    }
}
