/*
 * Sets up typed-factory resolution of IUriResolver. It first ensures the TypedFactoryFacility is
 * present, then registers UriSchemeComponentSelector and a transient IUriResolver typed factory
 * whose component choices are made by that selector.
 */
using System.Diagnostics.CodeAnalysis;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Lifecycle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.UriResolution
{
  [ExcludeFromCodeCoverage]
  public class UriResolverFacility : AbstractFacility
  {
    protected override void Init()
    {
        Kernel.AddMissingFacility<TypedFactoryFacility>();

        Kernel.Register
        (
            Component.For<UriSchemeComponentSelector>(),
            Component.For<IUriResolver>().LifestyleTransient().AsFactory(typeof(UriSchemeComponentSelector))
        );
    }
  }
}
