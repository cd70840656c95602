using System.Diagnostics.CodeAnalysis;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using LorviRix.Lifecycle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.UriResolution
{
  public static class Extensions
  {
    /// <summary>
    /// Marks a component registration as a uri resolver that injected 
    /// instances should be used to match based on a uri.
    /// Requires that the UriResolverFacility be installed.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static ComponentRegistration<T> AsUriResolver<T>(this ComponentRegistration<T> registration) where T : class, IRelease
    {
        // The typed factory's calls are resolved by UriSchemeComponentSelector.
        return registration.AsFactory(typeof (UriSchemeComponentSelector));
    }
  }
}
