/*
 * Lets subclasses write one Task-returning interception that serves both synchronous and
 * Task-returning methods. The IInterceptor entry point wraps the invocation in AsyncInvocation,
 * whose Proceed turns the target's result into a Task<object>. The subclass's Task<object> is then
 * converted back into the shape the caller expects: a blocking wait for synchronous methods, a
 * Task<T> for generic tasks, and a plain Task otherwise. The generic conversions use cached open
 * generic method definitions, closed over the declared result type by reflection.
 */
using System.Reflection;
using System.Threading.Tasks;
using Castle.DynamicProxy;

namespace LorviRix.Adapters.ioc.Castle.Interceptors.Async
{
	public abstract class AsyncInterceptor : IInterceptor
	{
		/// <summary>
		/// Open definition of Unwrap&lt;T&gt;, taken from a delegate to Unwrap&lt;object&gt; so
		/// that it can be closed over any T at call time.
		/// </summary>
		private static readonly MethodInfo UnwrapMethod = ((System.Func<Task<object>, Task<object>>)Unwrap<object>).Method.GetGenericMethodDefinition();

		protected internal abstract Task<object> Intercept(IAsyncInvocation invocation);

		void IInterceptor.Intercept(IInvocation invocation)
		{
			var asyncInvocation = new AsyncInvocation(invocation);
			var task = Intercept(asyncInvocation);
			if (!asyncInvocation.IsAsyncMethod)
			{
				// For synchronous methods the subclass's task is waited on here, which blocks the
				// calling thread until it finishes; GetResult rethrows a failure as its original
				// exception, not wrapped in an AggregateException.
				invocation.ReturnValue = task.GetAwaiter().GetResult();
			}
			else
			{
				// The declared return type is used, as that is the type the caller expects.
				var returnType = invocation.GetConcreteMethod().ReturnType;
				if (returnType.IsGenericType)
				{
					// Example: for Task<int>, Unwrap<int> is built and invoked, returning a
					// Task<int> that casts the boxed object result. A result that is not an int
					// makes that task fault with InvalidCastException.
					invocation.ReturnValue =
						UnwrapMethod.MakeGenericMethod(returnType.GetGenericArguments()).Invoke(null, new object[] { task });
				}
				else
				{
					invocation.ReturnValue = Unwrap(task);
				}
			}
		}

		private static async Task Unwrap(Task<object> task)
		{
			await task;
		}

		private static async Task<T> Unwrap<T>(Task<object> task)
		{
			var result = await task;
			return (T)result;
		}

		private class AsyncInvocation : IAsyncInvocation
		{
			/// <summary>
			/// Open definition of ToObjectTask&lt;T&gt;, closed on each call over the declared task
			/// result type.
			/// </summary>
			private static readonly MethodInfo GenericToObjectTask = ((System.Func<Task<object>, Task<object>>)ToObjectTask<object>).Method.GetGenericMethodDefinition();
			private readonly IInvocation _invocation;

			public AsyncInvocation(IInvocation invocation)
			{
				_invocation = invocation;
			}

			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public object[] Arguments => _invocation.Arguments;
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public System.Type[] GenericArguments => _invocation.GenericArguments;
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public object InvocationTarget => _invocation.InvocationTarget;
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public System.Reflection.MethodInfo Method => _invocation.Method;
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public System.Reflection.MethodInfo MethodInvocationTarget => _invocation.MethodInvocationTarget;
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public object Proxy => _invocation.Proxy;
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public System.Type TargetType => _invocation.TargetType;
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public object GetArgumentValue(int index) => _invocation.GetArgumentValue(index);
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public System.Reflection.MethodInfo GetConcreteMethod() => _invocation.GetConcreteMethod();
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public System.Reflection.MethodInfo GetConcreteMethodInvocationTarget() => _invocation.GetConcreteMethodInvocationTarget();
			[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
			public void SetArgumentValue(int index, object value) => _invocation.SetArgumentValue(index, value);

			public bool IsAsyncMethod => typeof(Task).IsAssignableFrom(Method.ReturnType);

			public Task<object> Proceed()
			{
				// Runs the rest of the chain synchronously; for async methods, ReturnValue then
				// holds the target's task, which may still be running.
				_invocation.Proceed();
				if (!IsAsyncMethod)
				{
					return Task.FromResult(_invocation.ReturnValue);
				}
				else
				{
					// The declared return type gives the Task<T> the returned task is assignable to.
					var returnType = _invocation.GetConcreteMethod().ReturnType;
					if (returnType.IsGenericType)
					{
						// Example: a Task<string> return type closes ToObjectTask<string>, whose
						// awaited string is returned as object.
						return (Task<object>)GenericToObjectTask
							.MakeGenericMethod(returnType.GetGenericArguments()).Invoke(null, new[] { _invocation.ReturnValue });
					}
					else
					{
						// A non-generic task completes the Task<object> with a null result.
						return ToObjectTask((Task)_invocation.ReturnValue);
					}
				}
			}

			private static async Task<object> ToObjectTask<T>(Task<T> task)
			{
				T result = await task;
				return result;
			}

			private static async Task<object> ToObjectTask(Task task)
			{
				await task;
				return null;
			}
		}
	}
}
