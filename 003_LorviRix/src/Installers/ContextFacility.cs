/*
 * When added to a kernel, registers ICallContext over the static remoting CallContext, and
 * IContextService for any T.
 */
using System.Runtime.Remoting.Messaging;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Interfaces;
using LorviRix.Services;

namespace LorviRix.Installers
{
	public class ContextFacility : AbstractFacility
	{
		protected override void Init()
		{
			// Open generic: any closed IContextService<T> resolves to ContextService<T>.
			Kernel.Register(
				Component.For<ICallContext>().StaticallyImplementedBy(typeof (CallContext)),
				Component.For(typeof (IContextService<>))
					.ImplementedBy(typeof (ContextService<>)));
		}
	}
}
