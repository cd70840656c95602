/*
 * Dynamic-parameter callback that supplies the wrapped object for a duck proxy and resolves the
 * duck type from the kernel when the caller gave none.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Handlers;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class DuckInstanceResolver
	{
		private readonly System.Type _duckType;
		
		public DuckInstanceResolver(System.Type duckType)
		{
			_duckType = duckType;
		}
		
		public ComponentReleasingDelegate Resolve(IKernel kernel, Arguments parameters)
		{
			// If theDuck is already present, the object belongs to the caller and the release
			// delegate does nothing.
			if (!parameters.Contains(DuckTypeFacility.DuckInstanceKey))
			{
				var duck = kernel.Resolve(_duckType, parameters);
				parameters[DuckTypeFacility.DuckInstanceKey] = duck;
				return k => k.ReleaseComponent(duck);
			}
			return k => {};
		}
	}
}
