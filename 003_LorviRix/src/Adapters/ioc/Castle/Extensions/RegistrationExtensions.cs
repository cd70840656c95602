/*
 * Fluent registration helpers that attach custom descriptors, plus the entry points that turn a
 * [Duck] interface into a duck proxy. AsDuck names the component with the LazyDuck prefix plus the
 * service's full name, which is the key ResultAsDuckInterceptor resolves. The wrapped object
 * reaches the proxy through the theDuck argument.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;
using Castle.MicroKernel.Registration;
using System;
using System.Linq;
using System.Reflection;
using Castle.MicroKernel.Context;
using LorviRix.Adapters.ioc.Castle.Descriptors;
using LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping;

namespace LorviRix.Adapters.ioc.Castle.Extensions
{
	public static class RegistrationExtensions
	{
		public static ComponentRegistration<TService> WithBoundInlineArgs<TService>(this ComponentRegistration<TService> registration)
			where TService : class => registration.AddDescriptor(new WithBoundInlineArgsDescriptor());

		public static ComponentRegistration<TService> StaticallyImplementedBy<TService>(this ComponentRegistration<TService> registration, Type staticType, Type thisType) where TService : class => registration.AddDescriptor(new StaticallyImplementedByDescriptor(staticType, thisType));
		/// <summary>
		/// Shorter overload that passes null for thisType.
		/// </summary>
		public static ComponentRegistration<TService> StaticallyImplementedBy<TService>(this ComponentRegistration<TService> registration, Type staticType) where TService : class => registration.StaticallyImplementedBy(staticType, null);

		/// <summary>
		/// Registers TService as a proxy that forwards to its [Duck] type. With ofExistingComponent
		/// the duck type is not registered here and must already be resolvable from the kernel.
		/// </summary>
		public static ComponentRegistration<TService> AsDuck<TService>(this ComponentRegistration<TService> registration, bool ofExistingComponent = false) where TService : class
		{
			var serviceType = typeof(TService);
			// Non-generic registrations arrive as ComponentRegistration<object>, so the attribute
			// is read from the registration's implementation type instead.
			if (serviceType == typeof(object))
				serviceType = registration.Implementation;

			var duck = serviceType.GetCustomAttribute<DuckAttribute>();
			if (duck == null)
				throw new ArgumentException(string.Format("The service type '{0}' must be decorated with the {1} in order to be registered as a duck.", serviceType, nameof(DuckAttribute)));
			// A disposable duck requires a disposable service. The check looks only at implemented
			// interfaces and is skipped for existing components.
			if (!ofExistingComponent && IsDisposable(duck.DuckType) && !IsDisposable(serviceType))
				throw new InvalidOperationException($"Duck '{duck.DuckType}' is disposable, but service '{serviceType}' is not.");

			
			// Example: service Ns.IFoo gets the name "LazyDuck.Ns.IFoo". The duck type is handed
			// over only when it is to be registered here.
			var ducked = registration.ConfigureAsDuck<TService>(ofExistingComponent ? null : duck.DuckType).Named(DuckTypeFacility.LazyDuckComponentKeyPrefix + serviceType.FullName);
			// Each resolution gets the duck from DuckInstanceResolver unless the caller already
			// supplied theDuck.
			return ducked.DependsOn(new DynamicParametersResolveDelegate(new DuckInstanceResolver(duck.DuckType).Resolve));
		}

		/// <summary>
		/// Wraps one fixed object: every resolution stores it under theDuck, and the empty release
		/// delegate leaves it to the caller. No duck type is registered and no name is set.
		/// </summary>
		public static ComponentRegistration<TService> AsDuck<TService>(this ComponentRegistration<TService> registration, object instance) where TService : class => registration.ConfigureAsDuck<TService>().DependsOn(new DynamicParametersResolveDelegate((k, p) =>
		{
			p[DuckTypeFacility.DuckInstanceKey] = instance;
			return c => { };
		}));

		/// <summary>
		/// Shared by both AsDuck overloads and LazyDuckComponentLoader. It sets the duck lifestyle
		/// and replaces the implementation with DuckProxyBase through the descriptor.
		/// </summary>
		internal static ComponentRegistration<TService> ConfigureAsDuck<TService>(this ComponentRegistration<TService> registration, Type duckType = null)
			where TService : class => registration.LifestyleCustom<DuckLifestyleManager>().AddDescriptor(new ImplementedByDuckDescriptor(duckType));

		/// <summary>
		/// Only implemented interfaces are checked, so typeof(IDisposable) itself counts as not
		/// disposable.
		/// </summary>
		private static bool IsDisposable(Type type) => type.GetInterfaces().Contains(typeof(IDisposable));
	}
}
