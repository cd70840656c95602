/*
 * Registers coalesced actions and the Windsor typed factories that create them; the keyed variant
 * is closed over string keys and values.
 */
using Castle.Core;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using System.Linq;
using LorviRix.Base.Interfaces;

namespace LorviRix.Installers
{
	public class CoalescedActionInstaller : IWindsorInstaller
	{
		public void Install(IWindsorContainer container, IConfigurationStore store)
		{
			// The facility is added only when missing, since adding the same facility type twice
			// makes Windsor throw.
			if (!container.Kernel.GetFacilities().OfType<TypedFactoryFacility>().Any())
				container.AddFacility<TypedFactoryFacility>();

			// AsFactory has Windsor generate the factory implementations. The transient lifestyle
			// gives each resolve a fresh action.
			container.Register(
				Component.For<ICoalescedAction>().ImplementedBy<Base.CoalescedAction>().LifeStyle.Transient,
				Component.For<ICoalescedActionFactory>().AsFactory().LifeStyle.Transient,
				Component.For<IKeyedCoalescedAction<string, string>>().ImplementedBy<Base.KeyedCoalescedAction<string, string>>().LifeStyle.Transient,
				Component.For<IKeyedCoalescedActionFactory>().AsFactory().LifeStyle.Transient);

		}
	}
}
