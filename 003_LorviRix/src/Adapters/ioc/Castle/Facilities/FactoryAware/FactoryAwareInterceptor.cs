/*
 * After a factory call returns an IFactoryAware product, signals that production is complete. If
 * that throws, the product is released through the factory's IRelease and the exception is
 * rethrown.
 */
using Castle.DynamicProxy;
using LorviRix.Lifecycle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.FactoryAware
{
	internal class FactoryAwareInterceptor : IInterceptor
	{
		public void Intercept(IInvocation invocation)
		{
			invocation.Proceed();

			if (invocation.ReturnValue is IFactoryAware obj)
				try
				{
					obj.ProductionComplete(invocation.ReturnValue);
				}
				catch
				{
					((IRelease) invocation.Proxy).Release(obj);
					throw;
				}
		}
	}
}
