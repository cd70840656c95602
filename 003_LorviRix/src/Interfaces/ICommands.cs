using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Commands.Interfaces;

namespace LorviRix.Interfaces
{
    /// <summary>
    /// Sends a command to its handler and returns the handler's result.
    /// </summary>
    public interface ICommandDispatcher
    {
        TResult Dispatch<T, TResult>(T command)
            where T : class, ICommand
            where TResult : class, IResult , new();
    }

    public interface ICommandHandlerFactory
    {
        /// <summary>
        /// Handlers made here have to be released, or they stay tracked and memory leaks.
        /// </summary>
        [System.Obsolete("DO NOT USE THIS DIRECTLY. Use the CommandHandlerHolder instead or risk leaking memory.")]
        ICommandHandler<T, TResult> Create<T, TResult>()
            where T : class, ICommand
            where TResult : class, IResult, new();
        
        [System.Obsolete("DO NOT USE THIS DIRECTLY. Use the AsyncCommandHandlerHolder instead or risk leaking memory.")]
        IAsyncCommandHandler<T, TResult> AsyncCreate<T, TResult>()
            where T : class, ICommand
            where TResult : class, IResult, new();
        
        /// <summary>
        /// Each handler from Create or AsyncCreate must be passed back here.
        /// </summary>
        void Release<T, TResult>(ICommandHandler<T, TResult> handler)
            where T : class, ICommand
            where TResult : class, IResult, new();
    }
}
