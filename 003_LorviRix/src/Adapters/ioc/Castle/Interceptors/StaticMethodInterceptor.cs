/*
 * Carries out intercepted calls by forwarding them to static members of a given type. Intercept
 * caches a delegate for each intercepted method. That delegate comes first from a static method
 * matched by name (or ImplementedByAttribute name), by whether it is generic, and by parameter
 * types through the supplied Binder. Failing that, it falls back to a static field named after the
 * property whose accessor was called. Exceptions from reflective invocation are rethrown with
 * their original stack. StaticMethodWithThisInterceptor passes the proxy's This object as an extra
 * first argument.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Castle.DynamicProxy;
using LorviRix.Adapters.ioc.Castle.Attributes;

namespace LorviRix.Adapters.ioc.Castle.Interceptors
{
	public class StaticMethodInterceptor : IInterceptor
	{
		internal const BindingFlags StaticBindingFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		private readonly ConcurrentDictionary<MethodInfo, Func<object[], object>> _methodMap = new ConcurrentDictionary<MethodInfo, Func<object[], object>>();

		private readonly Type _staticType;

		private readonly Binder _binder;

		public StaticMethodInterceptor(Type staticType, Binder binder)
		{
			_staticType = staticType;
			_binder = binder;
		}

		public void Intercept(IInvocation invocation)
		{
			// Under concurrent first calls GetOrAdd may run the lookup more than once, but every
			// caller gets the one stored delegate; a lookup that throws MissingMethodException
			// stores nothing.
			var method = _methodMap.GetOrAdd(invocation.Method, LookUpImplementation);

			try
			{
				invocation.ReturnValue = Delegate(invocation, method);
			}
			catch (TargetInvocationException e)
			{
				// Rethrows the inner exception from MethodInfo.Invoke with its original stack
				// trace, so callers see the static method's own exception.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		protected internal virtual object Delegate(IInvocation invocation, Func<object[], object> method) =>
			method(invocation.Arguments);

		protected internal virtual IEnumerable<Type> GetParameterTypes(MethodBase method) =>
			from p in method.GetParameters() select p.ParameterType;

		private Func<object[], object> LookUpImplementation(MethodBase method) =>
			LookUpImplementingMethod(method) ?? LookUpImplementingField(method)
			?? throw new MissingMethodException(_staticType.ToString(), method.ToString());

		private Func<object[], object> LookUpImplementingMethod(MethodBase method)
		{
			var typeArgs = method.IsGenericMethod ? method.GetGenericArguments() : null;
			var name = method.GetCustomAttribute<ImplementedByAttribute>()?.Name ?? method.Name;
			// Example: an intercepted Foo<int>(string) considers static generic methods named Foo
			// that have one type parameter, closed over int; a candidate that fails to close, such
			// as one with an unmet constraint, is dropped.
			var candidates = (from m in _staticType.GetMethods(StaticBindingFlags)
				where m.Name == name && m.IsGenericMethod == method.IsGenericMethod
				select Specialize(m, typeArgs)
				).Where(m => m != null).ToArray();
			var paramTypes = GetParameterTypes(method);
			// The supplied Binder chooses among the candidates by parameter types; a null result
			// lets the field lookup run instead.
			var targetMethod = _binder.SelectMethod(StaticBindingFlags, candidates, paramTypes.ToArray(), null);
			return (targetMethod != null)
				? args => targetMethod.Invoke(null, args)
				: null;
		}

		private Func<object[], object> LookUpImplementingField(MethodBase method)
		{
			var prop = method.DeclaringType?.GetProperties()
				.FirstOrDefault(p => p.GetMethod == method || p.SetMethod == method);
			if (prop == null)
				return null;

			var field = _staticType.GetFields(StaticBindingFlags)
				.FirstOrDefault(f => f.Name == prop.Name);
			if (field == null)
				return null;

			// The getter reads the static field; the setter writes the value argument and returns
			// null, as a void setter has no result.
			return method == prop.GetMethod
				? args => field.GetValue(null)
				: args =>
				{
					field.SetValue(null, args[0]);
					return null;
				};
		}

		private MethodBase Specialize(MethodInfo method, Type[] typeArgs)
		{
			if (!method.IsGenericMethodDefinition)
				return method;

			// The candidate's type parameter count must equal the call's type argument count
			// before it is closed.
			var n = method.GetGenericArguments().Length;
			var m = typeArgs?.Length;
			if (n != m)
				return null;
			try
			{
				return method.MakeGenericMethod(typeArgs);
			}
			catch
			{
				return null;
			}
		}
	}

	public class StaticMethodWithThisInterceptor : StaticMethodInterceptor
	{
		private readonly Type[] _thisType;

		public StaticMethodWithThisInterceptor(Type staticType, Type thisType, Binder binder)
			: base(staticType, binder)
		{
			_thisType = new[] { thisType };
		}

		/// <summary>
		/// The static implementation is matched as if This were its first parameter.
		/// </summary>
		protected internal override IEnumerable<Type> GetParameterTypes(MethodBase method) =>
			_thisType.Concat(from x in method.GetParameters() select x.ParameterType);

		protected internal override object Delegate(IInvocation invocation, Func<object[], object> method)
		{
			var args = new object[invocation.Arguments.Length + 1];
			args[0] = ((StaticThis)invocation.Proxy).This;

			invocation.Arguments.CopyTo(args, 1);
			var result = method(args);
			// Copies the arguments back after the call, so ref and out values set by the static
			// method reach the caller.
			Array.Copy(args, 1, invocation.Arguments, 0, invocation.Arguments.Length);

			return result;
		}
	}
}
