/*
 * Dispatches a command T and returns a TResult, under the same type constraints that command
 * handlers use.
 */
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Commands.Interfaces;

namespace LorviRix.Interfaces
{
    public interface ICommandDispatcher
    {
        TResult Dispatch<T, TResult>(T command)
            where T : class, ICommand
            where TResult : class, IResult , new();
    }

}
