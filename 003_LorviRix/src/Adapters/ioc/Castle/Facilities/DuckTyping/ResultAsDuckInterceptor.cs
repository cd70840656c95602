/*
 * Interceptor that runs the call and then wraps any return value or out argument that does not
 * satisfy its declared type into a duck proxy resolved by LazyDuck name.
 */
using Castle.DynamicProxy;
using Castle.MicroKernel;
using System;
using System.Linq;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class ResultAsDuckInterceptor : IInterceptor
	{
		private readonly IKernel _kernel;

		public ResultAsDuckInterceptor(IKernel kernel)
		{
			_kernel = kernel;
		}

		public void Intercept(IInvocation invocation)
		{
			invocation.Proceed();

			invocation.ReturnValue = Wrap(invocation.Method.ReturnType, invocation.ReturnValue);

			foreach (var param in invocation.Method.GetParameters().Where(p => p.IsOut))
				invocation.Arguments[param.Position] = Wrap(param.ParameterType.IsByRef ? param.ParameterType.GetElementType() : param.ParameterType, invocation.Arguments[param.Position]);
		}

		/// <summary>
		/// Example: a declared IBar with a returned Bar resolves "LazyDuck.Ns.IBar" with theDuck
		/// set to that Bar. Null and values that already fit pass through unchanged.
		/// </summary>
		private object Wrap(Type targetType, object obj) => obj == null || targetType.IsInstanceOfType(obj)
			? obj
			: _kernel.Resolve($"{DuckTypeFacility.LazyDuckComponentKeyPrefix}{targetType.FullName}", targetType, new Arguments {{DuckTypeFacility.DuckInstanceKey, obj}});
	}
}
