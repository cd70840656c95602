/*
 * Abstract factory that turns a cloud controller id, a VM id, a hosting-agent request or explicit
 * connection details into HypervAgentCreateArgs. Each public path then calls CreateFor, which
 * resolves an IHyperVAgentService from the Windsor container with those values as inline
 * arguments. Subclasses supply only the three lookups, and Release hands a service back to the
 * same container.
 */
using Castle.MicroKernel;
using Castle.Windsor;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using LorviRix.Contract.Communication;
using LorviRix.Lifecycle;

namespace Obrotro.AppLayering.Agent.Contract.Factories
{
    public abstract class BaseHypervAgentServiceFactory : IHypervAgentServiceFactory, IRelease
    {
        private readonly IWindsorContainer _windsorContainer;
        protected BaseHypervAgentServiceFactory(IWindsorContainer windsorContainer)
        {
            _windsorContainer = windsorContainer;
        }

        /// <summary>
        /// Implementations return the server, an optional port, an optional controller id and
        /// credentials; leaving Port null makes CreateFor treat Server as a combined
        /// server-and-port value.
        /// </summary>
        protected abstract HypervAgentCreateArgs GetServerAndPortFromCloudControllerId(long cloudControllerId);
        protected abstract HypervAgentCreateArgs GetServerAndPortFromVmId(string vmId);
        protected abstract HypervAgentCreateArgs GetServerAndPortForHostingAgent();

        public IHyperVAgentService CreateForCloudController(long cloudControllerId)
        {
            var args = GetServerAndPortFromCloudControllerId(cloudControllerId);
            return CreateFor(args);
        }

        public IHyperVAgentService CreateForVm(string vmId)
        {
            var args = GetServerAndPortFromVmId(vmId);
            return CreateFor(args);
        }

        public IHyperVAgentService Create(string server, int port, string user, string password)
        {
            // Explicit details always carry a port and never a controller id, so this path always
            // uses the separate server and port keys.
            return CreateFor(new HypervAgentCreateArgs { Server = server, Port = port, Username = user, Passcode = password});
        }

        public IHyperVAgentService CreateForHostingAgent()
        {
            var args = GetServerAndPortForHostingAgent();
            return CreateFor(args);
        }

        protected virtual IHyperVAgentService CreateFor(HypervAgentCreateArgs args)
        {
            Arguments arguments = new Arguments();
            // For example, Port 443 adds Server and 443 under separate keys, while a null Port
            // adds only Server under the combined key.
            if (args.Port != null)
            {
                arguments.Add(ProxyBaseArgs.ServerArgKey, args.Server);
                arguments.Add(ProxyBaseArgs.PortArgKey, args.Port.Value);
            }
            else
            {
                arguments.Add(ProxyBaseArgs.ServerAndPortArgKey, args.Server);
            }
            // The database id key is added only when a controller id is known, so the VM,
            // hosting-agent and explicit paths can omit it.
            if (args.CloudControllerId != null)
            {
                arguments.Add(ProxyBaseArgs.DatabaseId, args.CloudControllerId.Value);
            }
            arguments.Add(ProxyBaseArgs.UsernameArgKey, args.Username);
            arguments.Add(ProxyBaseArgs.PasscodeArgKey, args.Passcode);
            return _windsorContainer.Resolve<IHyperVAgentService>(arguments);
        }

        /// <summary>
        /// Passes the service back to the container that resolved it.
        /// </summary>
        public virtual void Release<T>(T hyperVAgentService)
        {
            _windsorContainer.Release(hyperVAgentService);
        }
    }
}
