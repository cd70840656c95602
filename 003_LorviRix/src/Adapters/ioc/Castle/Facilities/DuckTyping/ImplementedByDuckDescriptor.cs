/*
 * Descriptor that turns a component into a duck proxy: DuckProxyBase becomes its service and
 * implementation, and two interceptors are attached.
 */
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;
using Castle.MicroKernel.Registration;
using System;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class ImplementedByDuckDescriptor : IComponentModelDescriptor
	{
		private readonly Type _duckTypeToRegister;

		public ImplementedByDuckDescriptor(Type duckTypeToRegister = null)
		{
			_duckTypeToRegister = duckTypeToRegister;
		}

		public void BuildComponentModel(IKernel kernel, ComponentModel model)
		{
			// The duck type is registered as transient so DuckInstanceResolver can resolve it.
			// AsDuck passes null when an existing registration supplies that type.
			if (_duckTypeToRegister != null)
				kernel.Register(Component.For(_duckTypeToRegister).LifestyleTransient());
			model.AddService(typeof(DuckProxyBase));
			model.Implementation = typeof(DuckProxyBase);
		}

		public void ConfigureComponentModel(IKernel kernel, ComponentModel model)
		{
			// ResultAsDuckInterceptor is outermost: its Proceed runs DuckWrapperInterceptor, and
			// it then wraps the value that call produced.
			model.Interceptors.AddLast(new InterceptorReference(typeof(ResultAsDuckInterceptor)));
			model.Interceptors.AddLast(new InterceptorReference(typeof(DuckWrapperInterceptor)));
		}
	}
}
