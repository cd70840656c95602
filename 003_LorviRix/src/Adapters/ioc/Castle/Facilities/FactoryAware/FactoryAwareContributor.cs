/*
 * Model contributor that puts FactoryAwareInterceptor first on typed factories whose services, or
 * their interfaces, include IRelease.
 */
using System.Diagnostics.CodeAnalysis;
using Castle.Core;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;
using System.Linq;

namespace LorviRix.Adapters.ioc.Castle.Facilities.FactoryAware
{
	[ExcludeFromCodeCoverage]
	internal class FactoryAwareContributor : IContributeComponentModelConstruction
	{
		public void ProcessModel(IKernel kernel, ComponentModel model)
		{
			if (model.Configuration?.Attributes[TypedFactoryFacility.IsFactoryKey] != null
			    && model.Services.Concat(model.Services.SelectMany(s => s.GetInterfaces())).Any(s => s == typeof(Lifecycle.IRelease)))
				model.Interceptors.AddFirst(new InterceptorReference(typeof(FactoryAwareInterceptor)));
		}
	}
}
