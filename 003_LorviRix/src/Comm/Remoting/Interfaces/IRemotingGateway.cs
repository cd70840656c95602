/*
 * Defines a named gateway that runs remoting commands, with an untyped Invoke and a typed form for
 * one command and result pair.
 */
using System;

namespace LorviRix.Comm.Remoting.Interfaces
{
    public interface IRemotingGateway
    {
        RemotingResult Invoke(RemotingCommand command);
        String ServiceName { get; }
    }
    public interface IRemotingGateway<TCommand, TResult> : IRemotingGateway
        where TCommand : RemotingCommand
        where TResult : RemotingResult
    {
        TResult Invoke(TCommand remotingCommand);
        /// <summary>
        /// A Func event with several subscribers returns only the last one's result.
        /// </summary>
        event Func<TCommand, TResult> RemotingCallEvent;
    }
}
