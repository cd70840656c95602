/*
 * Wraps a Windsor container behind IContainer. Registrations become Windsor fluent registrations,
 * and resolves run through CatchAndWrapException, which turns ComponentNotFoundException into
 * ConfigurationErrorsException with an example configuration entry. The constructor registers the
 * container with itself, so components can take IWindsorContainer as a dependency. StaticThis
 * carries the resolved object that statically implemented services receive.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using LorviRix.Base.Interfaces;

#endregion

namespace LorviRix.Adapters.ioc.Castle;

public class StaticThis
{
	/// <summary>
	/// Protected, so a StaticThis is only built through a subclass such as StaticThis&lt;T&gt;,
	/// whose typed constructor passes the object on.
	/// </summary>
	protected StaticThis(object @this)
	{
		This = @this;
	}

	public object This { get; }
}

/// <summary>
/// The component a statically implemented service is built as: it carries the resolved this
/// object that the static methods receive first.
/// </summary>
public class StaticThis<T> : StaticThis
{
	public StaticThis(T @this) : base(@this)
	{
	}
}

public class WindsorContainerAdapter : IContainer
{
	private readonly IWindsorContainer _container;

	public WindsorContainerAdapter(IWindsorContainer container)
	{
		_container = container;

		// Registering the same instance component twice would conflict, so a second adapter over
		// the same container skips this.
		if (!container.Kernel.HasComponent(typeof(IWindsorContainer)))
			container.Register(Component.For<IWindsorContainer>().Instance(container));
	}

	#region IContainer Members

	public IWindsorContainer Container => _container;

	public T Resolve<T>()
	{
		return CatchAndWrapException(Container.Resolve<T>);
	}

	public T Resolve<T>(IDictionary arguments)
	{
		// Each entry of the non-generic dictionary is copied as a key/value pair into Windsor's
		// Arguments through the collection initializer.
		return CatchAndWrapException(() => Container.Resolve<T>(new Arguments
		{
			arguments.Cast<DictionaryEntry>()
			         .Select(x => new KeyValuePair<object, object>(x.Key, x.Value))
		}));
	}

	public T Resolve<T>(string key)
	{
		return CatchAndWrapException(() => Container.Resolve<T>(key));
	}

	public T Resolve<T>(string key, IDictionary arguments)
	{
		return CatchAndWrapException(() =>
			                             Container.Resolve<T>(key, new Arguments
			                             {
				                             arguments.Cast<DictionaryEntry>()
				                                      .Select(x => new KeyValuePair<object, object>(x.Key, x.Value))
			                             }));
	}

	public object Resolve(Type type)
	{
		// Here the wrapper's T is object, so a not-found message names System.Object rather than
		// the requested type.
		return CatchAndWrapException(() => Container.Resolve(type));
	}

	public void Release<T>(T dependency)
	{
		Container.Release(dependency);
	}

	public void Register<S, T>() where T : S where S : class
	{
		Container.Register(Component.For<S>().ImplementedBy<T>());
	}

	public void Register(string key, Type service, Type type)
	{
		Container.Register(Component.For(service).ImplementedBy(type).Named(key));
	}

	public void RegisterInstance<TInstance>(TInstance instance) where TInstance : class
	{
		Container.Register(Component.For<TInstance>().Instance(instance));
	}

	#endregion

	private static T CatchAndWrapException<T>(Func<T> resolve)
	{
		try
		{
			return resolve.Invoke();
		}
		catch (ComponentNotFoundException ex)
		{
			// typeof(T) is the wrapper's type parameter, which is the same as the requested
			// service only for the generic Resolve overloads.
			var targetType = typeof(T);

			var message =
				$"Unable to resolve {targetType.FullName}.\n\nAdd an entry to the <components> section of the Windsor configuration file.\n\nAn example entry might look like this:\n\n<component id=\"{targetType.Name}\" service=\"{targetType.Namespace}.{targetType.Name}, {targetType.Assembly.GetName().Name}\" type=\"[Include Concrete Class here]\">";
			// Only ComponentNotFoundException is wrapped; other resolution exceptions propagate
			// unchanged.
			throw new ConfigurationErrorsException(message, ex);
		}
	}
}
