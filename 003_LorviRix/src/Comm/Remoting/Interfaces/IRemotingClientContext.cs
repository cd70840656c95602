/*
 * Describes a remote endpoint by host and port, and sends it a typed command that comes back as a
 * typed result.
 */
using System;

namespace LorviRix.Comm.Remoting.Interfaces
{
    public interface IRemotingClientContext
    {
        string Host { get; }
        Int32 Port { get; }


        TResult Invoke<TCommand, TResult>(TCommand command) where TCommand : RemotingCommand
                                                              where TResult : RemotingResult;
    }
}
