/*
 * Builds and tears down a WCF client for the service contract TService. CreateProxyService picks
 * the endpoint from the Windsor creation context or a named endpoint configuration, installs a
 * data contract resolver on every operation, and opens the factory. It then creates the channel,
 * sets its timeout, and hands the address and channel to the supplied collaborators. The caller
 * gets a Castle interface proxy whose target is this instance, so calls pass through the
 * interceptors first. Dispose closes or aborts the channel that CreateProxyService stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Castle.DynamicProxy;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Results.Interfaces;
using log4net;
using LorviRix.Logging;

namespace LorviRix.Contract.Communication
{
    /// <summary>
    /// Base class for our custom WCF proxy classes
    /// </summary>
    /// <typeparam name="TService"></typeparam>
    public abstract class ProxyBase<TService> : ProxyBase, IDisposable
    {
        #region Constants

        /// <summary>
        /// Operation timeout in minutes. It is used when no timeout argument is given, or when the
        /// given one is zero or negative.
        /// </summary>
        private const int DefaultTimeout = 10;

        #endregion
        #region Properties

        /// <summary>
        /// Database ID of the system where applicable, else null 
        /// </summary>
        public long? DatabaseId { get; private set; }

        /// <summary>
        /// Hostname the proxy is communicating with
        /// </summary>
        public string HostName { get; private set; }

        /// <summary>
        /// Port the proxy is using to communicate
        /// </summary>
        public int PortNumber { get; private set; }

        /// <summary>
        /// Name of the proxy
        /// </summary>
        public string ProxyName { get; set; }

        /// <summary>
        /// Suffix to use in the URL for this proxy
        /// </summary>
        public string UrlSuffix { get; set; }

        /// <summary>
        /// Scheme (HTTP/HTTPS) to use with this proxy
        /// </summary>
        public string Scheme { get; set; }

        /// <summary>
        /// Proxy service, used to enable intercepting all network activity
        /// </summary>
        protected TService Service { get; set; }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="urlSuffix"></param>
        protected ProxyBase(string name, string urlSuffix)
        {
            ProxyName = name;
            UrlSuffix = urlSuffix;
            // HTTP is only the default. MakeEndpointUri reads Scheme when the endpoint is built,
            // so a derived class can switch to HTTPS any time before CreateProxyService runs.
            Scheme = Uri.UriSchemeHttp;
        }

        /// <summary>
        /// Create, configue and intercept a WCF proxy service
        /// </summary>
        /// <param name="kernel"></param>
        /// <param name="context"></param>
        /// <param name="bindingType"></param>
        /// <param name="interceptors"></param>
        /// <param name="haveContextChannels"></param>
        /// <param name="haveEndpointAddress"></param>
        /// <param name="endpointBehavior"></param>
        /// <param name="configurationKey"></param>
        /// <returns></returns>
        public TService CreateProxyService(IKernel kernel, CreationContext context, Binding bindingType,
            IList<IInterceptor> interceptors, IList<IHaveContextChannel> haveContextChannels,
            IList<IHaveEndpointAddress> haveEndpointAddress, IEndpointBehavior endpointBehavior = null, string configurationKey = null)
        {
            Log.DebugFormat("Create {0} with endpoint: {1}:{2}", ProxyName, HostName, PortNumber);

            // DatabaseId stays null unless the creation context carries it. The argument has to be
            // a boxed long, since unboxing a boxed int as long throws InvalidCastException.
            if (context.AdditionalArguments.Contains(ProxyBaseArgs.DatabaseId))
                DatabaseId = (long) context.AdditionalArguments[ProxyBaseArgs.DatabaseId];

            // Sets HostName and PortNumber as a side effect when the endpoint comes from context
            // arguments.
            var proxy = CreateChannelFactory(context, bindingType, configurationKey);

            if (endpointBehavior != null)
                proxy.Endpoint.EndpointBehaviors.Add(endpointBehavior);
            
            //Client-Side Contract-Agnostic Serialization - see
            //http://msdn.microsoft.com/en-us/library/ms730990(v=vs.110).aspx#bkmk_agnosticcontractplusserialization
            foreach (var operation in proxy.Endpoint.Contract.Operations)
            {
                // Find returns null when the operation has no data contract serializer behavior,
                // so one is created and added. That way every operation has a behavior to attach
                // the resolver to.
                var dataContractBehavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>()
                                            as DataContractSerializerOperationBehavior;
                if (dataContractBehavior == null)
                {
                    dataContractBehavior = new DataContractSerializerOperationBehavior(operation);
                    operation.Behaviors.Add(dataContractBehavior);
                }

                // Assigned unconditionally, replacing any resolver the behavior already had.
                dataContractBehavior.DataContractResolver = new IncompatibleCategoryResolver();
            }

            proxy.Open();

            var channel = proxy.CreateChannel();
            // Stored so that Dispose can later close or abort this same channel.
            Service = channel;

            // The timeout is applied only when the factory is opening or opened. For example, an
            // argument of 30 gives a 30 minute timeout, while 0 or -5 falls back to 10 minutes.
            if (proxy.State == CommunicationState.Opened || proxy.State == CommunicationState.Opening)
            {
                var operationTimeout = DefaultTimeout;
                if (context.AdditionalArguments.Contains(ProxyBaseArgs.OperationTimeout))
                    operationTimeout = (int) context.AdditionalArguments[ProxyBaseArgs.OperationTimeout];
                if (operationTimeout <= 0)
                    operationTimeout = DefaultTimeout;
                Log.DebugFormat("Setting channel for {0} to have {1} minute operationTimeout.", ProxyName, operationTimeout);
                ((IContextChannel)channel).OperationTimeout = new TimeSpan(0, operationTimeout, 0);
            }

            Log.DebugFormat("proxy state is {0}", proxy.State);

            Log.DebugFormat("Binding.CloseTimeout - {0}", proxy.Endpoint.Binding.CloseTimeout);
            Log.DebugFormat("Binding.OpenTimeout - {0}", proxy.Endpoint.Binding.OpenTimeout);
            Log.DebugFormat("Binding.SendTImeout - {0}", proxy.Endpoint.Binding.SendTimeout);
            Log.DebugFormat("Binding.ReceiveTimeout - {0}", proxy.Endpoint.Binding.ReceiveTimeout);

            // Null collaborator lists are treated as empty. Every listed object receives the same
            // address, and every listed channel holder the same channel.
            foreach (var proxyEndpoint in haveEndpointAddress ?? Enumerable.Empty<IHaveEndpointAddress>())
                proxyEndpoint.EndpointAddress = proxy.Endpoint.Address;
            foreach (var proxyChannel in haveContextChannels ?? Enumerable.Empty<IHaveContextChannel>())
                proxyChannel.ContextChannel = channel as IContextChannel;

            // The target is this instance rather than the raw channel, so a derived class must
            // implement TService itself. The interceptors run in list order around each call
            // before it reaches that target.
            return (TService) ProxyGenerator.CreateInterfaceProxyWithTarget(typeof (TService), this,
                    interceptors.ToArray());
        }

        /// <summary>
        /// Endpoint sources are checked in a fixed order: the combined server-and-port argument,
        /// then separate server and port, then the configuration key. With none of these, an
        /// ArgumentException is thrown.
        /// </summary>
        private ChannelFactory<TService> CreateChannelFactory(CreationContext context, Binding bindingType, string configurationKey)
        {
            if (context.AdditionalArguments.Contains(ProxyBaseArgs.ServerAndPortArgKey))
            {
                var endpoint = (string) context.AdditionalArguments[ProxyBaseArgs.ServerAndPortArgKey];
                Log.DebugFormat("Create {0} service with endpoint: {1}", HostName, endpoint);
                SetSocket(endpoint);
                return new ChannelFactory<TService>(bindingType, new EndpointAddress(MakeEndpointUri()));
            }

            // A port of 0 counts as absent, so this branch is skipped and the configuration key is
            // tried. The port argument must be a boxed int.
            if (context.AdditionalArguments.Contains(ProxyBaseArgs.ServerArgKey) &&
                context.AdditionalArguments.Contains(ProxyBaseArgs.PortArgKey) &&
                (int) context.AdditionalArguments[ProxyBaseArgs.PortArgKey] != 0)
            {
                var server = (string) context.AdditionalArguments[ProxyBaseArgs.ServerArgKey];
                var port = (int) context.AdditionalArguments[ProxyBaseArgs.PortArgKey];
                SetSocket(server, port);
                Log.DebugFormat("Create {0} service with endpoint: {1}", HostName, server);
                return new ChannelFactory<TService>(bindingType, new EndpointAddress(MakeEndpointUri()));
            }

            // Address and binding come from the named client endpoint in configuration, and
            // HostName and PortNumber are left unset.
            if (configurationKey != null)
                return new ChannelFactory<TService>(configurationKey);

            throw new ArgumentException("Invalid proxy configuration");
        }

        /// <summary>
        /// With no port, hostName must be a combined host:port string: "diaghost:8080" gives
        /// HostName "diaghost" and PortNumber 8080. With a port, both values are taken as given.
        /// </summary>
        private void SetSocket(string hostName, int? port = null)
        {
            if (port == null)
            {
                if (hostName.IndexOf(':') < 0)
                    throw new ArgumentException("Invalid socket format: missing colon");

                var socket = hostName.Split(':');
                HostName = socket[0];
                int num;
                // A non-numeric port such as "host:abc" is rejected here instead of producing an
                // unusable address.
                if (!int.TryParse(socket[1], out num))
                    throw new ArgumentException("Invalid socket: port is not a number");
                PortNumber = num;
            }
            else
            {
                HostName = hostName;
                PortNumber = port.Value;
            }
        }

        private string MakeEndpointUri()
        {
            return string.Format("{0}://{1}:{2}/{3}", Scheme, HostName, PortNumber, UrlSuffix);
        }

        /// <summary>
        /// Disposes of the proxy
        /// </summary>
        public virtual void Dispose()
        {
            // Managed cleanup runs through Dispose(true), and finalization is suppressed
            // afterwards.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of the proxy internals
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Log.Debug(()=>$@"++++++ Disposing {typeof (TService).GetFriendlyName()} ++++++");
                // Service is null until CreateProxyService has stored a channel. In that case
                // there is nothing to close.
                var channel = Service as IContextChannel;
                if (channel == null)
                    return;
                // A faulted channel is aborted because closing a faulted WCF channel throws. A
                // channel that is already closed is left alone.
                if (channel.State == CommunicationState.Faulted)
                    channel.Abort();
                else if (channel.State != CommunicationState.Closed)
                    channel.Close();
            }
        }

    }

}
