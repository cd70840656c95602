/*
 * Adds a task-returning HandleAsync to the command handler contract, so one implementer offers
 * both sync and async handling.
 */
using System.Threading.Tasks;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results.Interfaces;

namespace LorviRix.Handlers.Commands.Interfaces
{
    public interface IAsyncCommandHandler<T,TResult> : ICommandHandler<T, TResult>
        where T : class, ICommand
        where TResult : class, IResult, new()
    {
        Task<TResult> HandleAsync(T command);
    }


}
