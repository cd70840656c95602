/*
 * Turns one command type into its result; variance lets a handler of a base command stand in for
 * one of a derived command.
 */
namespace LorviRix.Comm.Remoting.Interfaces
{
    public interface IRemotingCommandHandler<in TCommand, out TResult> : IRemotingHandler
        where TCommand : RemotingCommand where TResult : RemotingResult
    {
        TResult Handle(TCommand command);
    }
}
