/*
 * Query-side dispatch that returns a typed result under the same constraints as query handlers,
 * plus a contract that says whether a query may be retried.
 */
using LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping;
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Queries.Interfaces;

namespace LorviRix.Interfaces
{
    public interface IQueryDispatcher
    {
        TResult Dispatch<T, TResult>(T query)
            where T : class , IQuery
            where TResult : class, IResult, new();
    }

    public interface IQueryRetriable
    {
        bool CanRetry();
    }
}
