/*
 * Kernel helpers that find a registered facility by type and add a facility only when none of that
 * type is present yet.
 */
using System.Linq;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;

namespace LorviRix.Adapters.ioc.Castle.Extensions
{
	public static class KernelExtensions
	{
		/// <summary>
		/// Returns null when no facility of that type, or of a subtype, is registered.
		/// </summary>
		public static TFacility GetFacility<TFacility>(this IKernel kernel) where TFacility : IFacility => kernel.GetFacilities().OfType<TFacility>().FirstOrDefault();

		public static IKernel AddMissingFacility<TFacility>(this IKernel kernel) where TFacility : IFacility, new()
		{
			// OfType also matches subclasses, so a derived facility counts as present and nothing
			// is added. The kernel is returned for chaining.
			if (!kernel.GetFacilities().OfType<TFacility>().Any())
				kernel.AddFacility<TFacility>();

			return kernel;
		}

		public static IKernel AddMissingFacility<TFacility>(this IKernel kernel, System.Action<TFacility> configure) where TFacility : IFacility, new()
		{
			// Same check, but configure runs only when the facility is actually added.
			if (!kernel.GetFacilities().OfType<TFacility>().Any())
				kernel.AddFacility(configure);

			return kernel;
		}
	}
}
