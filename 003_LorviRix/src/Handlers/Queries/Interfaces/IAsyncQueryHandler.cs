/*
 * Extends the query handler contract with a task-returning HandleAsync, so one implementer answers
 * a query both synchronously and asynchronously.
 */
using System.Threading.Tasks;
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Queries.Interfaces;

namespace LorviRix.Handlers.Queries.Interfaces
{
    public interface IAsyncQueryHandler<T,TResult> : IQueryHandler<T,TResult>
        where T : class, IQuery
        where TResult : class, IResult, new()
    {
        Task<TResult> HandleAsync(T query);
    }
}
