/*
 * Scoped holder that gets an IHyperVAgentService from a factory and passes both the factory and
 * the service to its release-scoped base. The public constructors take explicit connection details
 * or a VM id. The static helpers cover a cloud controller and the hosting agent; they create the
 * service first and then call the private constructor, which accepts a service that already
 * exists.
 */
using Obrotro.AppLayering.Agent.Contract.Factories;
using LorviRix.Lifecycle;

namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    public class HypervAgentHolder : ReleaseScopedObjectHolder<IHypervAgentServiceFactory, IHyperVAgentService>
    {
        public IHyperVAgentService Agent
        {
            get { return ScopedObject; }
        }
        public HypervAgentHolder(IHypervAgentServiceFactory factory, string server, int port, string user,
                                 string password)
            : base(factory, factory.Create(server, port, user, password))
        {
        }

        public HypervAgentHolder(IHypervAgentServiceFactory factory, string vmId) : base(factory, factory.CreateForVm(vmId))
        {
        }

        public static HypervAgentHolder ForCloudController(IHypervAgentServiceFactory factory, long cloudControllerId)
        {
            return new HypervAgentHolder(factory, factory.CreateForCloudController(cloudControllerId));
        }

        public static HypervAgentHolder HostingAgent(IHypervAgentServiceFactory factory)
        {
            return new HypervAgentHolder(factory, factory.CreateForHostingAgent());
        }

        private HypervAgentHolder(IHypervAgentServiceFactory factory, IHyperVAgentService service)
            : base(factory, service)
        {
        }
    }
}
