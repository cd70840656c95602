/*
 * Installs the release interceptor support: logs the step, adds ReleaseInterceptorFacility to the
 * container, then registers ReleaseInterceptor as a component.
 */
using System.Reflection;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using LorviRix.Adapters.ioc.Castle.Facilities;
using LorviRix.Adapters.ioc.Castle.Interceptors;

namespace LorviRix.Adapters.ioc.Castle.Installers
{
    internal class ReleaseInterceptorInstaller : IWindsorInstaller
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            Log.Info("Installing the component release interceptor and facility.");

            // Added before the registration below, so the facility's component-registered handler
            // is already subscribed when ReleaseInterceptor is registered.
            container.AddFacility<ReleaseInterceptorFacility>();
            container.Register(Component.For<ReleaseInterceptor>());
        }
    }
}
