/*
 * Connects one PartiallyClosedTypeSelector to the kernel in two ways: as a handler selector, and
 * through the contributor built around it during component model building, so both work on the
 * same selector instance.
 */
using Castle.MicroKernel.Facilities;
using LorviRix.Adapters.ioc.Castle.Contributors;
using LorviRix.Adapters.ioc.Castle.HandlerSelectors;

namespace LorviRix.Adapters.ioc.Castle.Facilities
{
	public class PartiallyClosedTypeFacility : AbstractFacility
	{
		private readonly PartiallyClosedTypeContributor _contributor;

		private readonly PartiallyClosedTypeSelector _handlerSelector =
			new PartiallyClosedTypeSelector();

		public PartiallyClosedTypeFacility()
		{
			_contributor = new PartiallyClosedTypeContributor(_handlerSelector);
		}

		protected override void Init()
		{
			Kernel.ComponentModelBuilder.AddContributor(_contributor);
			Kernel.AddHandlerSelector(_handlerSelector);
		}
	}
}
