/*
 * Serves as the base for command handlers: subclasses write the synchronous Handle, and
 * HandleAsync by default runs it on a thread-pool task.
 */
using System.Threading.Tasks;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Commands.Interfaces;
using Encoding = System.Text.Encoding;

namespace LorviRix.Handlers.Commands
{
    public abstract class AsyncCommandHandler<T, TResult> : IAsyncCommandHandler<T, TResult>
        where T : class, ICommand
        where TResult : class, IResult, new()
    {
        public abstract TResult Handle(T command);

        public virtual Task<TResult> HandleAsync(T command)
        {
            // An exception from Handle is stored in the task, and Wait or Result rethrow it
            // wrapped in an AggregateException.
            return Task<TResult>.Factory.StartNew(() => Handle(command));
        }
    }
}
