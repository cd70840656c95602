/*
 * Turns a command T into a TResult; the in and out variance lets handlers be used through more
 * general type arguments.
 */
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Interfaces;

namespace LorviRix.Handlers.Commands.Interfaces
{
    public interface ICommandHandler<in T, out TResult> : IHandler
        where T : class,  ICommand
        where TResult : class, IResult, new()
    {
        TResult Handle(T command);
    }
}
