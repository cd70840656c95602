/*
 * Interceptor that forwards each call on a duck proxy to the wrapped object by reflection. A
 * called method is mapped to a public method of the duck with the same name and parameter types,
 * after each [Duck] interface is replaced by its duck type. Arguments are unwrapped before the
 * call, and inner exceptions are rethrown as they were thrown. Mappings, misses included, are
 * cached per component model, and SetInterceptedComponentModel must run before Intercept so that
 * the cache exists.
 */
using Castle.Core;
using Castle.Core.Interceptor;
using Castle.DynamicProxy;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class DuckWrapperInterceptor : DuckWrapperBase, IInterceptor, IOnBehalfAware
	{
		/// <summary>
		/// Shared by every interceptor instance of the same component model.
		/// </summary>
		private ConcurrentDictionary<MethodInfo, MethodInfo> _methodMap;

		/// <summary>
		/// Members declared by these types are never mapped, so calls to them go to Proceed.
		/// </summary>
		private static readonly HashSet<Type> ServicesToIgnore = new HashSet<Type> {typeof(IDisposable), typeof(DuckProxyBase)};
		private static readonly ConcurrentDictionary<ComponentModel, ConcurrentDictionary<MethodInfo, MethodInfo>> ModelMaps = new ConcurrentDictionary<ComponentModel, ConcurrentDictionary<MethodInfo, MethodInfo>>();

		public DuckWrapperInterceptor(object theDuck) : base(theDuck) {}

		public void Intercept(IInvocation invocation)
		{
			// The concrete method gives each generic instantiation its own cache entry.
			var method = _methodMap.GetOrAdd(invocation.GetConcreteMethod(), MapMethod);
			// Null means the method was ignored or has no match, so the proxy's own implementation
			// runs.
			if (method == null)
			{
				invocation.Proceed();
				return;
			}

			// Every parameter except out parameters is unwrapped.
			foreach (var param in method.GetParameters().Where(p => !p.IsOut))
				invocation.Arguments[param.Position] = Unwrap(param.ParameterType, invocation.Arguments[param.Position]);

			try
			{
				// Reflection writes ref and out results back into invocation.Arguments, where
				// ResultAsDuckInterceptor can wrap them.
				invocation.ReturnValue = method.Invoke(TheDuck, invocation.Arguments);
			}
			catch (TargetInvocationException ex)
			{
				// Rethrows the duck's own exception with its original stack instead of the
				// TargetInvocationException.
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
			}
		}

		/// <summary>
		/// Castle calls this through IOnBehalfAware for the component this interceptor serves.
		/// </summary>
		public void SetInterceptedComponentModel(ComponentModel target) =>
			_methodMap = ModelMaps.GetOrAdd(target, x => new ConcurrentDictionary<MethodInfo, MethodInfo>());

		public MethodInfo MapMethod(MethodInfo srcMethod)
		{
			if (ServicesToIgnore.Contains(srcMethod.DeclaringType))
				return null;

			var duckImplType = TheDuck.GetType();
			// Interface methods target the interface's [Duck] type. If the duck does not implement
			// the resulting interface, its runtime class is searched instead.
			var duckType = srcMethod.DeclaringType.IsInterface ? GetDuckType(srcMethod.DeclaringType) : duckImplType;
			if (duckType.IsInterface && !duckType.IsInstanceOfType(TheDuck))
				duckType = duckImplType;

			// Example: Get(IBar b), with IBar marked [Duck(typeof(Bar))], searches the duck for
			// Get(Bar). Return types are not compared.
			var targetParameterTypes = srcMethod.GetParameters().Select(p => GetDuckType(p.ParameterType)).ToList();
			var targetTypeArgs = srcMethod.IsGenericMethod ? srcMethod.GetGenericArguments().Select(GetDuckType).ToArray() : Type.EmptyTypes;
			var result = duckType
				.GetMethods()
				.Where(m => m.Name == srcMethod.Name)
				.Select(m => new {concreteMethod = m.IsGenericMethodDefinition ? TryMakeGenericMethod(m, targetTypeArgs) : m})
				.Where(a => a.concreteMethod != null)
				.Where(a => a.concreteMethod.GetParameters().Select(p => p.ParameterType).SequenceEqual(targetParameterTypes))
				.Select(a => a.concreteMethod)
				.FirstOrDefault();

			return result;
		}

		/// <summary>
		/// Returns null when the arity differs or MakeGenericMethod rejects the arguments, such as
		/// on a violated constraint.
		/// </summary>
		private MethodInfo TryMakeGenericMethod(MethodInfo genericMethodDefinition, params Type[] typeArgs)
		{
			try
			{
				return genericMethodDefinition.GetGenericArguments().Length == typeArgs.Length
					? genericMethodDefinition.MakeGenericMethod(typeArgs)
					: null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Pointers are left alone, and arrays and by-ref types are rebuilt from their translated
		/// element: IBar[] becomes Bar[], and ref IBar becomes ref Bar.
		/// </summary>
		private Type GetDuckType(Type srcType)
		{
			if (srcType.IsPointer)
				return srcType;

			var elementType = srcType.GetElementType();

			if (elementType == null)
				return GetDuckTypeCore(srcType);

			var duckTypeElement = GetDuckType(elementType);
			if (srcType.IsByRef)
				return duckTypeElement.MakeByRefType();

			var rank = srcType.GetArrayRank();
			// Rank 1 uses MakeArrayType() because MakeArrayType(1) creates a multidimensional
			// rank-1 type that would not equal an ordinary Bar[] parameter.
			return rank == 1 ? duckTypeElement.MakeArrayType() : duckTypeElement.MakeArrayType(srcType.GetArrayRank());
		}

		/// <summary>
		/// The type's own [Duck] wins. Closed generics are rebuilt with translated arguments, so
		/// List&lt;IBar&gt; becomes List&lt;Bar&gt;.
		/// </summary>
		private Type GetDuckTypeCore(Type srcType)
		{
			var duckType = srcType.GetCustomAttribute<DuckAttribute>()?.DuckType;
			if (duckType != null)
				return duckType;

			if (!srcType.IsGenericType)
				return srcType;

			var typeArgs = srcType.GenericTypeArguments.Select(GetDuckType).ToArray();
			var genericTypeDef = srcType.GetGenericTypeDefinition();
			return genericTypeDef.MakeGenericType(typeArgs);
		}
	}
}
