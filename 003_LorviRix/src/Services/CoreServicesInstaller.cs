/*
 * Registers with Windsor every class in this assembly based on IConnection, under its matching
 * interface, with a transient lifestyle so each resolve yields a new instance.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using System.Reflection;

namespace LorviRix.Services
{
    public class CoreServicesInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(
                    Classes.FromAssembly(GetType().Assembly)
                           .BasedOn<IConnection>()
                           .Configure(component => component.LifestyleTransient())
                           .WithService.FromInterface()
                );
        }
    }
}
