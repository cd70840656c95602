using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Castle.Windsor;
using log4net;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
  ///<summary>
  /// Remoting Host manages TcpRemoting server, gateways, and allows start/stop functionality
  ///</summary>
  public class RemotingHost : IRemotingHost
  {
    private static readonly ILog Log =
      LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// Gets the context from which the remoting service and port are read.
    /// </summary>
    public IRemotingHostContext Context { get; set; }

    private TcpChannel RemotingChannel { get; set; }

    private List <IRemotingGateway> Gateways { get; set; }

    private IDictionary<Type, Type> HostedServices { get; set; }

    private IWindsorContainer WindsorContainer { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="RemotingHost" /> class.
    /// </summary>
    /// <param name="context">The RemotingHostContext</param>
    public RemotingHost(IRemotingHostContext context, IWindsorContainer container, IDictionary<Type, Type> hostedServices)
    {
      this.Context = context;
      WindsorContainer = container;
      // A null map is allowed and treated as having no hosted services.
      HostedServices = hostedServices ?? new Dictionary<Type, Type>();

      Log.DebugFormat("RemotingHost created.  Port={0}, Secure={1}", Context.Port, Context.Secure);

      // Check implementation types implement service types
      foreach (KeyValuePair<Type, Type> pair in HostedServices)
      {
        // Mappings are checked at construction, so a bad mapping fails when the host is built
        // rather than during Start.
        if (!pair.Key.IsAssignableFrom(pair.Value))
        {
          throw new RemotingException(string.Format("Type {0} does not implement service {1}", pair.Value, pair.Key));
        }

        if (!typeof(MarshalByRefObject).IsAssignableFrom(pair.Value))
        {
          throw new RemotingException(string.Format("Implementation of hosted service {0} must be MashalByRefObject", pair.Key));
        }
      }
    }

    public void RegisterGateway(IRemotingGateway remotingGateway)
    {
      // Start and Stop convert gateways with 'as MarshalByRefObject'. This check keeps those
      // conversions from producing null.
      if (!(remotingGateway is MarshalByRefObject))
      {
        throw new RemotingException ("RemotingGateway must be MarshallByRefObject to support remoting.");
      }
     
      // The list is created on first registration. Stop() sets it to null, so after a full Stop
      // the gateways must be registered again before Start.
      Gateways = Gateways ?? new List<IRemotingGateway>();
      Gateways.Add(remotingGateway);
    }
    ///<summary>
    /// Starts the Remoting Host TCP channel and registers added gateways
    ///</summary>
    public void Start()
    {
      // Disconnects current gateways and unregisters any earlier channel, so a repeated Start
      // releases the old port before the new TcpChannel binds it.
      Stop(false);      // Stop already registered, but leave registration in place

      // Create a TCP/IP channel
      int remotingPort = Context.Port;
      bool secure = Context.Secure;
      Log.InfoFormat("Starting TCP Remoting on port {0}{1}", remotingPort, secure ? " (secure)" : string.Empty);
      RemotingChannel = new TcpChannel(remotingPort);
      // The secure flag is passed as ensureSecurity for this channel.
      ChannelServices.RegisterChannel(RemotingChannel, secure);

      // Register method call handlers (gateways).
      if (Gateways == null || Gateways.Count == 0)
      {
        throw new RemotingException("No gateways configured to start.");
      }

      foreach (IRemotingGateway gateway in Gateways)
      {
        Log.InfoFormat("Registering gateway '{0}'", gateway.ServiceName);
        RemotingServices.Marshal(gateway as MarshalByRefObject, gateway.ServiceName);
      }

      // Also register the hosted services
      foreach (KeyValuePair<Type, Type> pair in HostedServices)
      {
        // Hosted services are published under the name derived from the service (key) type, not
        // the implementation.
        string name = RemotingUtil.GetServiceName(pair.Key);
        Log.InfoFormat("Registering hosted service {0} implemented by {1} on {2}", pair.Key, pair.Value, name);

        // Create an instance of the service
        MarshalByRefObject service = (MarshalByRefObject)WindsorContainer.Resolve(pair.Value);
        RemotingServices.Marshal(service, name);
      }

      Log.DebugFormat("TCP Remoting started successfully on port {0}{1}", remotingPort, secure? " (secure)" : string.Empty);
    }

    ///<summary>
    /// Stops remoting host and removes all registered gateways
    ///</summary>
    public void Stop()
    {
      Stop(true);
    }



    ///<summary>
    /// Stops remoting host, optionally removing all registered gateways
    ///</summary>
    private void Stop(bool deleteGateways)
    {
      // Gateway and channel cleanup sit in separate try blocks, so a failed disconnect still lets
      // the channel be released. Errors are only logged, so Stop never throws.
      try
      {
        if (Gateways != null)
        {
          foreach (IRemotingGateway gateway in Gateways)
          {
            Log.InfoFormat("Disconnecting TCP Gateway: {0}", gateway.GetType());
            RemotingServices.Disconnect(gateway as MarshalByRefObject);
          }
          // Start passes false so the gateway list survives for re-marshalling.
          if (deleteGateways)
          {
            Gateways = null;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error("Gateway error.", ex);
      }

      // Release any ports that this program might be holding.  Useful for restart without garbage collect.
      try
      {
        if (RemotingChannel != null)
        {
          Log.InfoFormat("Stop TCP Remoting on {0} '{1}'", RemotingChannel.ChannelData, RemotingChannel.ChannelName);
          ChannelServices.UnregisterChannel(RemotingChannel);
          RemotingChannel = null;
        }
      }
      catch (Exception ex)
      {
        Log.Error("Channel error.", ex);
      }
    }
  }
}
