/*
 * Facility that installs the factory-aware contributor and registers its interceptor. Models built
 * before the facility is added are not processed by the contributor.
 */
using System.Diagnostics.CodeAnalysis;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;

namespace LorviRix.Adapters.ioc.Castle.Facilities.FactoryAware
{
	[ExcludeFromCodeCoverage]
	public class FactoryAwareFacility : AbstractFacility
	{
		protected override void Init()
		{
			Kernel.ComponentModelBuilder.AddContributor(new FactoryAwareContributor());
			Kernel.Register(
				Component.For<FactoryAwareInterceptor>());
		}
	}
}
