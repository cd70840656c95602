using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Castle.Facilities.WcfIntegration;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Interfaces;
using LorviRix.Services;
using LorviRix.Wcf;
using LorviRix.Wcf.Interceptors;
using Obrotro.AppLayering.Agent.Contract;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using Obrotro.AppLayering.Agent.Service.Services;

namespace Obrotro.AppLayering.Agent.Service.Installers
{
    /// <summary>
    /// Hosts IHyperVAgentService over SOAP at &lt;base&gt;/Agent.svc and IAgentService as JSON at
    /// &lt;base&gt;/json, on the binding and port that the agent's settings give.
    /// </summary>
    public class WcfServicesInstaller : IWindsorInstaller
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            if (!container.Kernel.GetFacilities().OfType<WcfFacility>().Any())
            {
                container.AddFacility<WcfFacility>();
            }
            container.Install(new CoreWcfInstaller());
            container.Register(Component.For<IApplicationErrorDataChangerService>().ImplementedBy<ApplicationErrorDataChangerService>()
                .DependsOn(Dependency.OnValue<IList<IApplicationErrorDataChanger>>(new List<IApplicationErrorDataChanger>())));

            var settings = container.Resolve<IAgentSettingsService>();
            var https = settings.BindingType == WcfBindingType.BasicHttpsBinding || settings.BindingType == WcfBindingType.WebHttpsBinding;
            var baseAddress = string.IsNullOrEmpty(settings.BaseAddressOverride)
                ? $"{(https ? "https" : "http")}://localhost:{settings.ListeningPort}/"
                : settings.BaseAddressOverride.TrimEnd('/') + "/";
            Log.InfoFormat("Hosting the agent's services at {0} ({1})", baseAddress, settings.BindingType);

            Binding soapBinding = settings.BindingType == WcfBindingType.WSHttpBinding
                ? (Binding)new WSHttpBinding(SecurityMode.None)
                : new BasicHttpBinding(https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            var jsonBinding = new WebHttpBinding(https ? WebHttpSecurityMode.Transport : WebHttpSecurityMode.None)
            {
                ContentTypeMapper = new NewtonsoftJsonContentTypeMapper()
            };
            // The JSON endpoint needs its formatter behavior, so it is built here rather than by
            // AsWcfService(binding, url).
            var jsonEndpoint = new ServiceEndpoint(ContractDescription.GetContract(typeof(IAgentService)), jsonBinding, new EndpointAddress(baseAddress + "json"));
            jsonEndpoint.Behaviors.Add(new NewtonsoftJsonBehavior());

            container.Register(
                Component.For<IHyperVAgentService>().ImplementedBy<HyperVAgentService>().LifestyleTransient()
                    .AsWcfService(soapBinding, baseAddress + Constants.AgentServiceName),
                Component.For<IAgentService>().ImplementedBy<AgentService>().LifestyleTransient()
                    .AsWcfService(new DefaultServiceModel(WcfEndpoint.FromEndpoint(jsonEndpoint)))
                    .Interceptors<OutgoingFaultExceptionInterceptor>());
        }
    }
}
