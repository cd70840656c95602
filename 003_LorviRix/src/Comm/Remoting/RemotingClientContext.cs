namespace LorviRix.Comm.Remoting
{
  /// <summary>
  /// Implementation of remotingClientContext using the supplied remoting host and port.
  /// </summary>
  public class RemotingClientContext : Interfaces.IRemotingClientContext
  {
    /// <summary>
    /// Host and port are fixed here without validation. Every Invoke passes them unchanged to
    /// RemotingUtil.Invoke.
    /// </summary>
    public RemotingClientContext(string host, int port)
    {
      Host = host;
      Port = port;
    }
    /// <summary>
    /// Client Context Host
    /// </summary>
    public string Host { get; private set; }

    /// <summary>
    /// Client Context Port
    /// </summary>
    public int Port { get; private set; }

    /// <summary>
    /// Sends a remotingCommand to the configured remoting service, receiving RemotingResult
    /// </summary>
    public TResult Invoke<TCommand, TResult>(TCommand command)
      where TCommand : RemotingCommand
      where TResult : RemotingResult
    {
      return RemotingUtil.Invoke<TCommand, TResult>(Host, Port, command);
    }
  }
}
