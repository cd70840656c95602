/*
 * Adds a TInterceptor reference to every component registered after Init whose services include
 * one assignable to TIntercepted; components registered before the facility subscribes to the
 * kernel event are not touched.
 */
using System.Linq;
using Castle.Core;
using Castle.DynamicProxy;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;

namespace LorviRix.Adapters.ioc.Castle.Facilities
{
	public class InterceptionFacility<TIntercepted, TInterceptor> : AbstractFacility
		where TInterceptor : IInterceptor
	{
		protected override void Init()
		{
			Kernel.ComponentRegistered += Kernel_ComponentRegistered;
		}

		private void Kernel_ComponentRegistered(string key, IHandler handler)
		{
			if (handler.ComponentModel.Services.Any(s => typeof(TIntercepted).IsAssignableFrom(s)))
			{
				handler.ComponentModel.Interceptors
					.Add(new InterceptorReference(typeof(TInterceptor)));
			}
		}
	}
}
