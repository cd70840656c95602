/*
 * Windsor installer that adds the typed factory facility once and then registers and immediately
 * starts the hook startup service. It registers each class in this assembly based on
 * IAgentServiceMarker as a singleton, exposed through its interfaces that derive from
 * IAgentServiceMarker. It then runs three further installers. Finally it registers the ELM web
 * client service with a generated factory, plus the registry, file system, helper and
 * authentication singletons.
 */
using System.Linq;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using LorviRix;
using LorviRix.ConfigurationSection;
using Castle.Facilities.TypedFactory;
using LorviRix.Installers;
using LorviRix.Security.Installers;
using LorviRix.Hooks;
using Castle.Core;
using log4net;

namespace Obrotro.AppLayering.Agent.Service.Services.Installers {
    [WindsorInstallerPriority(0)]
    public class ServicesInstaller : IWindsorInstaller
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public void Install(IWindsorContainer container, Castle.MicroKernel.SubSystems.Configuration.IConfigurationStore store)
        {
            Log.Info("Installing Services");

            // Add facilities to installer
            if (!container.Kernel.GetFacilities().OfType<TypedFactoryFacility>().Any())
            {
                container.AddFacility<TypedFactoryFacility>();
            }

            // Hook Startup Service
            container.Register(Component.For<IHookStartupService>().ImplementedBy<HookStartupService>());
            ((IStartable)container.Resolve<IHookStartupService>()).Start();

            // Registers all the classes that implement IAgentServiceMarker as singleton services
            container.Register(Classes.FromThisAssembly().BasedOn<IAgentServiceMarker>()
                .Configure(component => component.LifestyleSingleton())
                .WithServiceFromInterface());

            container.Install(new IWindsorInstaller[]
            {
                new ConfigurationSectionInstaller(),
                new AgentDiagnosticsServiceInstaller(),
                new EncryptionProviderInstaller(),
            });

            // The service is transient, so the generated factory returns a new ElmWebClientService
            // on each Create call, with the Create arguments matched by name to the constructor
            // parameters.
            container.Register(
                Component.For<IElmWebClientService>().ImplementedBy<ElmWebClientService>().LifeStyle.Transient,
                // Direct Castle.Windsor to generate an ELM client service factory for us.
                Component.For<IElmWebClientServiceFactory>().AsFactory()
                );

            // The authentication services are singletons, so each consumer resolved from this
            // container, such as DispatcherInterceptor through IMessageAuthenticationService,
            // shares one instance and whatever state it caches.
            container.Register(
                Component.For<LorviRix.Interfaces.IRegistryRoot>().ImplementedBy<LorviRix.Services.Win32Registry.RegistryRoot>().LifeStyle.Singleton,
                Component.For<LorviRix.Interfaces.IFileSystemService>().ImplementedBy<LorviRix.Services.Win32FileSystemService>().LifeStyle.Singleton,
                Component.For<LorviRix.Services.ICoreHelperService>().ImplementedBy<LorviRix.Services.CoreHelperService>().LifeStyle.Singleton,
                Component.For<IAuthenticationService>().ImplementedBy<CachedAuthenticationService>().LifeStyle.Singleton,
                Component.For<IMessageAuthenticationService>().ImplementedBy<MessageAuthenticationService>().LifeStyle.Singleton);
        }
    }
}
