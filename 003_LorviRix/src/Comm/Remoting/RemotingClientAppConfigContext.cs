using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.Remoting;
using log4net;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
  /// <summary>
  /// Default implementation of remotingClientContext, reads remoting host parameters from the Configuration appSettings.
  /// </summary>
  public class RemotingClientAppConfigContext : IRemotingClientContext
  {
    /// <summary>
    /// Gets the remoting client host setting.
    /// </summary>
    private const string RemotingClientHostSetting = "RemotingClientHost";

    /// <summary>
    /// Gets the remoting client port setting.
    /// </summary>
    private const string RemotingClientPortSetting = "RemotingClientPort";

    private static readonly ILog Log =
      LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    private const string DefaultHost = "localhost";

    private string _host;
    private int? _port;

    /// <summary>
    /// Default remoting client host.
    /// </summary>
    public string Host
    {
      get
      {
        // Only a non-empty configured host is cached. The default is never stored, so every read
        // falls back to AppSettings again until a value appears there.
        if (!string.IsNullOrEmpty(_host))
        {
          return _host;
        }

        try
        {
          string hostString =
            ConfigurationManager.AppSettings[
              RemotingClientHostSetting];

          if (!string.IsNullOrEmpty(hostString))
          {
            _host = hostString;
            return _host;
          }
          Log.DebugFormat("Using default RemotingClientHost: {0}.", DefaultHost);
        }
        catch (Exception ex)
        {
          // Any failure while reading configuration is logged, and "localhost" is returned instead
          // of failing the call.
          Log.Error($"Configuration error.  Using default RemotingClientHost: {DefaultHost}.", ex);
        }

        return DefaultHost;
      }
    }

    /// <summary>
    /// Default remoting client port.
    /// </summary>
    public int Port
    {
      get
      {
        if (_port.HasValue)
        {
          return _port.Value;
        }

        try
        {
          // There is no default port. A missing setting (int.Parse of null) or non-numeric text
          // throws, and that becomes a RemotingException. A failed read is not cached, so the next
          // read retries.
          _port =
            int.Parse(ConfigurationManager.AppSettings[
                RemotingClientPortSetting]);
          return _port.Value;
        }
        catch (Exception ex)
        {
          throw new RemotingException("Remoting client port not configured.", ex);
        }

      }
    }

    /// <summary>
    /// Invokes the specified command.
    /// </summary>
    /// <typeparam name="TCommand">The type of the t command.</typeparam>
    /// <typeparam name="TResult">The type of the t result.</typeparam>
    /// <param name="command">The command.</param>
    public TResult Invoke<TCommand, TResult>(TCommand command)
      where TCommand : RemotingCommand
      where TResult : RemotingResult
    {
      return RemotingUtil.Invoke<TCommand, TResult>(Host, Port, command);
    }
  }
}
