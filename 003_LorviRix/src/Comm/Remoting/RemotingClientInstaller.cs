using System.Reflection;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
  /// <summary>
  /// The remoting client installer implements the Castle IWindsorInstaller interface to register the remoting client context.
  /// </summary>
  public class RemotingClientInstaller : IWindsorInstaller
  {
    /// <summary>
    /// Null marks the parameterless constructor, and Install tests it to choose the AppSettings
    /// context.
    /// </summary>
    private readonly string _host = null;

    private readonly int _port = 0;

    private static readonly ILog Log =
      LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// Initializes a new instance of the <see cref="RemotingClientInstaller" /> class.
    /// </summary>
    public RemotingClientInstaller()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RemotingClientInstaller" /> class
    /// using the supplied remotingHost and remotingPort, ignoring any app config values.
    /// </summary>
    public RemotingClientInstaller(string host, int port)
    {
      this._host = host;
      this._port = port;
    }

    /// <summary>
    /// Installs the specified the container.
    /// </summary>
    /// <param name="container">The container.</param>
    /// <param name="store">The store.</param>
    public void Install(IWindsorContainer container, IConfigurationStore store)
    {
      Log.Info("Installing RemotingClient");

      // Only a null host selects the AppSettings context. Any non-null host, even an empty one, is
      // used with the supplied port as given, including a port of 0.
      if (_host == null)
      {
        // Register default remoting client context that looks up values in AppSettings
        container.Register(Component.For<IRemotingClientContext>().ImplementedBy<RemotingClientAppConfigContext>().LifeStyle.Singleton);
      }
      else
      {
        // Use supplied values
        container.Register(Component.For<IRemotingClientContext>().Instance(new RemotingClientContext(_host, _port)).LifeStyle.Singleton);
      }
    }
  }
}
