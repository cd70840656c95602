/*
 * Sets up container-wide infrastructure: the typed factory facility when it is absent, a
 * ListResolver so list dependencies are filled from the matching components, and the startable
 * facility with deferred start.
 */
using System.Linq;
using Castle.Facilities.Startable;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;

namespace LorviRix.Adapters.ioc.Castle.Installers
{
	public class WindsorInstaller : IWindsorInstaller
	{
		public void Install(IWindsorContainer container, IConfigurationStore store)
		{
			// The check avoids adding a second TypedFactoryFacility when one is already present in
			// the kernel.
			if (!container.Kernel.GetFacilities().OfType<TypedFactoryFacility>().Any())
			{
				container.AddFacility<TypedFactoryFacility>();
			}
			container.Kernel.Resolver.AddSubResolver(new ListResolver(container.Kernel));
			container.AddFacility<StartableFacility>(f => f.DeferredStart());
		}
	}
}
