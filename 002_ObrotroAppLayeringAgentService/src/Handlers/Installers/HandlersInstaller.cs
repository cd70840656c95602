/*
 * Wires command and query handling into a Castle Windsor container: typed factories for looking up
 * handlers, command and query dispatchers that share one interceptor, error translation and
 * message building, a shared helper, and each IHandler class in this assembly. Install adds the
 * typed factory facility first, because the AsFactory registrations need it. Any registration
 * failure is logged and rethrown, so container setup stops rather than going on without handlers.
 */
namespace Obrotro.AppLayering.Agent.Service.Handlers.Installers
{
    using System;
    using System.Linq;
    using System.Reflection;

    using Castle.Core;
    using Castle.Facilities.TypedFactory;
    using Castle.MicroKernel.Registration;
    using Castle.MicroKernel.SubSystems.Configuration;
    using Castle.Windsor;

    using log4net;

    using LorviRix;
    using LorviRix.Handlers.Interfaces;
    using LorviRix.Handlers;
    using LorviRix.Interfaces;
    using LorviRix.ResourceManagement;
    using LorviRix.ResourceManagement.Interfaces;
    using LorviRix.Resources;

    using Obrotro.AppLayering.Agent.Service.Interceptors;
    using Obrotro.AppLayering.Agent.Service.Services;

    using ResourceManager = System.Resources.ResourceManager;

    public class HandlersInstaller : IWindsorInstaller
    {
        /// <summary>
        /// The logger is named after the declaring type.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            Log.Info("Installing Command/Query Handlers");

            // Checking first means the facility is added only when no TypedFactoryFacility is
            // already present, even if another installer got there first.
            if (!container.Kernel.GetFacilities().OfType<TypedFactoryFacility>().Any())
            {
                container.AddFacility<TypedFactoryFacility>();
            }

            try
            {
                // DispatcherInterceptor is registered as a component so that
                // InterceptorReference.ForType can resolve it for both dispatchers. The
                // dispatchers and HandlerHelper are singletons, so every consumer shares one
                // instance. ErrorMessageBuilder is given the ErrorMessageStrings resource manager
                // as its ResourceManager dependency.
                container.Register(
                    Component.For<ICommandHandlerFactory>().AsFactory(),
                    Component.For<IQueryHandlerFactory>().AsFactory(),
                    Component.For<DispatcherInterceptor>(),
                    Component.For<ICommandDispatcher>()
                             .ImplementedBy<CommandDispatcher>()
                             .Interceptors(InterceptorReference.ForType<DispatcherInterceptor>())
                             .Anywhere.LifeStyle.Singleton,
                    Component.For<IQueryDispatcher>()
                             .ImplementedBy<QueryDispatcher>()
                             .Interceptors(InterceptorReference.ForType<DispatcherInterceptor>())
                             .Anywhere.LifeStyle.Singleton,
                    Component.For<ISystemErrorTranslator>().ImplementedBy<SystemErrorTranslator>(),
                    Component.For<IErrorMessageBuilder>().ImplementedBy<ErrorMessageBuilder>()
                             .DependsOn(Dependency.OnValue<ResourceManager>(ErrorMessageStrings.ResourceManager)),
                    Component.For<IHandlerHelper>().ImplementedBy<HandlerHelper>().LifeStyle.Singleton);

                // Each class based on IHandler is transient, so every resolve returns a new
                // handler. Each is registered under its interfaces that derive from IHandler.
                container.Register(
                    Classes
                        .FromThisAssembly()
                        .BasedOn<IHandler>()
                        .Configure(component => component.LifestyleTransient())
                        .WithService.FromInterface());
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Failed to install command/query handlers. {0}", ex);
                // A bare throw keeps the original stack trace after the error is logged.
                throw;
            }
        }
    }
}
