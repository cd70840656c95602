/*
 * Serves as the base for query handlers: subclasses write the synchronous Handle, and HandleAsync
 * by default runs it as a LongRunning task, a hint the default scheduler usually meets with a
 * dedicated thread instead of a pool thread.
 */
using System.Threading.Tasks;
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Queries.Interfaces;

namespace LorviRix.Handlers.Queries
{
    public abstract class AsyncQueryHandler<T, TResult> : IAsyncQueryHandler<T, TResult>
        where T : class, IQuery
        where TResult : class, IResult, new()
    {
        public abstract TResult Handle(T query);

       

        public virtual Task<TResult> HandleAsync(T query)
        {
            return Task<TResult>.Factory.StartNew(() => Handle(query), TaskCreationOptions.LongRunning);
        }
    }
}
