/*
 * Facility whose only setup adds PropertyInjectionInspector as a model contributor, so component
 * models built afterwards are scanned for Injected properties.
 */
using System.Diagnostics.CodeAnalysis;
using Castle.MicroKernel.Facilities;

namespace LorviRix.Adapters.ioc.Castle.Facilities.PropertyInjection
{
    [ExcludeFromCodeCoverage]
    public class PropertyInjectionFacility : AbstractFacility
    {
        protected override void Init()
        {
            Kernel.ComponentModelBuilder.AddContributor(new PropertyInjectionInspector());
        }
    }
}
