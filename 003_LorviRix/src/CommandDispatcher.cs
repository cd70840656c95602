/*
 * Routes a command to its handler and returns the handler's result. Dispatch rejects a null
 * command, takes the handler from a CommandHandlerHolder built over the injected factory, and
 * throws NoHandlerForCommandException when no handler is held. Otherwise it returns whatever
 * Handle produces. A Castle ComponentNotFoundException raised inside the try is logged and
 * rethrown as a globalized CommandNotImplemented error naming the command type. The handler is
 * handed back to the factory whether Handle succeeds or throws.
 */
using System.Reflection;
using Castle.MicroKernel;
using log4net;
using LorviRix.Base;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Commands.Interfaces;
using LorviRix.Handlers.Exceptions;
using LorviRix.Handlers.Interfaces;
using LorviRix.Interfaces;
using LorviRix.Resources;

namespace LorviRix
{
    public class CommandDispatcher : ICommandDispatcher
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public CommandDispatcher(ICommandHandlerFactory commandHandlerFactory)
        {
            CommandHandlerFactory = commandHandlerFactory;
        }

        private ICommandHandlerFactory CommandHandlerFactory { get; set; }

        public TResult Dispatch<T, TResult>(T command)
            where T : class, ICommand
            where TResult : class, IResult, new()
        {
            Guard.ArgumentNotNull(command, nameof(command));

            // The holder is disposed when this using block ends, which is after the finally below
            // has released the handler.
            using (var commandHandlerHolder = new CommandHandlerHolder<T, TResult>(CommandHandlerFactory))
            {
                var handler = commandHandlerHolder.Handler;
                try
                {
                    ErrorIfNoHandlerForCommandFound(handler, command);
                    return handler.Handle(command);
                }
                catch (ComponentNotFoundException ex)
                {
                    Log.Error("Component Not Found", ex);
                    // The category carries only the runtime type's short name: a command of class
                    // Foo in namespace Bar.Baz is reported as "Foo".
                    throw GlobalizedErrorException.Create(ErrorMessageId.CommandNotImplemented,
                        new RequestNotImplementedErrorCategory {Request = command.GetType().Name});
                }
                finally
                {
                    // The null check keeps Release from being called when no handler was obtained.
                    if (handler != null)
                    {
                        CommandHandlerFactory.Release(handler);
                    }
                }
            }
        }

        private static void ErrorIfNoHandlerForCommandFound(Handlers.Interfaces.IHandler handler, ICommand command)
        {
            if (handler == null)
            {
                throw new NoHandlerForCommandException(command.GetType());
            }
        }
    }
}
