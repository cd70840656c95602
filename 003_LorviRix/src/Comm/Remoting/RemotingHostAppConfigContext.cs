using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.Remoting;
using log4net;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
  ///<summary>
  /// Implementation of RemotingHostContext, reads remoting host parameters from the Configuration appSettings.
  ///</summary>
  public class RemotingHostAppConfigContext : IRemotingHostContext
  {
    private static readonly ILog Log =
      LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// Gets the remoting host port setting.
    /// </summary>
    private const string RemotingHostPortSetting = "RemotingHostPort";

    /// <summary>
    /// Gets the remoting host secure setting.
    /// </summary>
    private const string RemotingHostSecureSetting = "RemotingHostSecure";

    private const bool DefaultSecure = false;

    private int? _port;
    private bool? _secure;

    ///<summary>
    /// Host port configured via the remoting host port setting.    
    ///</summary>
    public int Port
    {
      get
      {
        if (_port.HasValue)
        {
          return _port.Value;
        }

        // There is no default port. A missing or non-numeric setting throws a RemotingException,
        // and a failed read is not cached.
        try
        {
          _port = int.Parse(ConfigurationManager.AppSettings[RemotingHostPortSetting]);
          return _port.Value;
        }
        catch (Exception ex)
        {
          throw new RemotingException("Remoting host port not configured.", ex);
        }
      }
    }

    /// <summary>
    /// True if secure remoting parameter is set to "true".
    /// </summary>
    public bool Secure
    {
      get
      {
        if (_secure.HasValue)
        {
          return _secure.Value;
        }

        // bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace.
        // Anything else, including a missing setting, logs an error and yields false. That result
        // is not cached, so each read retries and logs again.
        try
        {
          _secure = bool.Parse(ConfigurationManager.AppSettings[RemotingHostSecureSetting]);
          return _secure.Value;
        }
        catch (Exception ex)
        {
          Log.Error($"Configuration error.  Using default RemotingHostSecure: {DefaultSecure}.", ex);
         }
        return DefaultSecure;
      }
    }
  }
}
