using System;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
  ///<summary>
  ///Base server remoting class supporting RemotingCommands and RemotingResults
  ///</summary>
  public class RemotingGateway<TCommand, TResult> : RemotingGatewayBase, IRemotingGateway<TCommand, TResult>
    where TCommand : RemotingCommand
    where TResult : RemotingResult
  {
    public RemotingGateway()
    {
    }

    ///<summary>
    ///Event called when remoting command is received
    ///</summary>
    public event Func<TCommand, TResult> RemotingCallEvent;

    public RemotingResult Invoke(RemotingCommand command)
    {
      try
      {
        // A command that is not a TCommand reaches the handler as null, because 'as' does not
        // throw. With no subscriber the result is null. With several subscribers, only the last
        // handler's result is returned.
        return RemotingCallEvent?.Invoke(command as TCommand);
      }
      catch (Exception ex)
      {
        // The exception is logged, then rethrown with 'throw;' so the original stack trace is kept
        // for the caller.
        Log.ErrorFormat("Remoting command {0} threw exception {1}", command, ex);
        throw;
      }
    }

    public TResult Invoke(TCommand command)
    {
      try
      {
        return RemotingCallEvent == null ? null : RemotingCallEvent(command);
      }
      catch (Exception ex)
      {
        Log.ErrorFormat("Remoting command {0} threw exception {1}", command, ex);
        throw;
      }
    }

    ///<summary>
    /// Default remoting service name for TCommand and TResult
    ///</summary>
    public string ServiceName
    {
      get
      {
        // Computed on each read from the TCommand/TResult pair. RemotingHost marshals the gateway
        // under this name.
        return RemotingUtil.GetServiceName<TCommand, TResult>();
      }
    }
    ///<summary>
    /// Infinite lifetime for this object while the remoting host is running.
    ///</summary>
    public override object InitializeLifetimeService()
    {
      // Infinite lifetime for this object while the remoting host is running.
      return null;
    }
  }
}
