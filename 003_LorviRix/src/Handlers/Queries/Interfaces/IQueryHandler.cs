/*
 * Answers a query T with a TResult; the in and out variance allow more general type arguments.
 */
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Interfaces;

namespace LorviRix.Handlers.Queries.Interfaces
{
    public interface IQueryHandler<in T, out TResult> : IHandler
        where T : class,IQuery
        where TResult : class, IResult, new()
    {
        TResult Handle(T query);
    }
}
