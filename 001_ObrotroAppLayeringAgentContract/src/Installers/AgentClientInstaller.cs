using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Castle.DynamicProxy;
using Castle.Facilities.WcfIntegration;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Obrotro.AppLayering.Agent.Contract.Proxies;
using Obrotro.AppLayering.Agent.Contract.Results;
using log4net;
using LorviRix.Contract.Communication;
using LorviRix.Contract.Results;
using LorviRix.Services;

namespace Obrotro.AppLayering.Agent.Contract.Installers
{
    public class AgentClientInstaller : IWindsorInstaller
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IList<Type> _additionalInterceptors;

        public AgentClientInstaller(params Type[] additionalInterceptors)
        {
            _additionalInterceptors = additionalInterceptors;
        }

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            Log.Info("Installing HyperV WCF Client");

            // Windsor rejects adding the same facility type twice, so the WCF facility is added
            // only when an earlier installer has not already added it.
            if (!container.Kernel.GetFacilities().OfType<WcfFacility>().Any())
            {
                container.AddFacility<WcfFacility>();
            }

            // register the components.
            container.Register(
                Component.For<ResultBaseInterceptor>().LifeStyle.Transient,
                Component.For<IHyperVAgentService>().UsingFactoryMethod(CreateHyperVAgentService).LifeStyle.Transient);
        }

        /// <summary>
        /// Each resolve builds a fresh service and result interceptor, matching the transient
        /// registration.
        /// </summary>
        private IHyperVAgentService CreateHyperVAgentService(IKernel kernel, CreationContext context)
        {
            ConcretePassThroughHyperVAgentService service = new ConcretePassThroughHyperVAgentService("HyperV Service", "Agent.svc");
            HypervAgentResultInterceptor interceptor = new HypervAgentResultInterceptor(new CoreHelperService());

            // The credentials are read from the resolve call's additional arguments. The
            // authentication interceptor is listed ahead of the result interceptor.
            var interceptors = new List<IInterceptor> {new AuthenticatedCommandInterceptor((string) context.AdditionalArguments[ProxyBaseArgs.UsernameArgKey], (string) context.AdditionalArguments[ProxyBaseArgs.PasscodeArgKey]), interceptor};
            if (_additionalInterceptors != null)
            {
                // Extra interceptor types are resolved from the kernel, so they must be
                // registered, and they go after the two built-in ones.
                interceptors.AddRange(_additionalInterceptors.Select(i => kernel.Resolve(i)).Cast<IInterceptor>());
            }

            // Transport security means the agent endpoint is reached over HTTPS.
            return service.CreateProxyService(kernel, context, new BasicHttpBinding(BasicHttpSecurityMode.Transport), interceptors, new[] { interceptor }, new[] { interceptor });
        }
    }
}
