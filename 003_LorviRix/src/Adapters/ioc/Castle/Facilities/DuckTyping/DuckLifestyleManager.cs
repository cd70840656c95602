/*
 * Transient lifestyle that creates every duck proxy as tracked externally, whatever the caller
 * passed.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Lifestyle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class DuckLifestyleManager : TransientLifestyleManager
	{
		protected override Burden CreateInstance(CreationContext context, bool trackedExternally) => base.CreateInstance(context, true);
	}
}
