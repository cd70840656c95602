/*
 * Registers an enum-driven typed factory and scans assemblies for classes marked with TAttribute.
 * Install first registers TSelector and the TFactory typed factory, which uses TSelector to choose
 * components, then registers each assembly's marked classes. Each class is exposed under all its
 * interfaces except IDisposable. It is named from the factory's enum-taking return type combined
 * with the attribute's enum value, or with the default name. Its lifestyle is transient or
 * singleton as the attribute says.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.Core.Internal;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;
using LorviRix.Adapters.ioc.Castle.Selectors;

namespace LorviRix.Adapters.ioc.Castle.Installers
{
	public abstract class EnumSelectedServiceInstaller
	{
		protected EnumSelectedServiceInstaller()
		{
		}

		/// <summary>
		/// Kept in the non-generic base, so every closed generic installer shares this single
		/// static logger.
		/// </summary>
		protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}

	public class EnumSelectedServiceInstaller<TFactory, TEnum, TAttribute, TSelector> : EnumSelectedServiceInstaller, IWindsorInstaller
		where TFactory : class
		where TEnum : struct, IConvertible
		where TAttribute : Attribute, IEnumSelectedServiceAttribute<TEnum>
		where TSelector : SelectorByTypeAndEnum<TEnum>
	{
		protected readonly IList<Assembly> Assemblies;

		public EnumSelectedServiceInstaller(params Assembly[] assemblies)
		{
			Assemblies = assemblies;
		}

		public void Install(IWindsorContainer container, IConfigurationStore store)
		{
			container.Register(
				Component.For<TSelector>(),
				Component.For<TFactory>()
					.AsFactory<TFactory>(c => c.SelectedWith<TSelector>())
				);

			foreach (var assembly in Assemblies)
			{
				RegisterClasses(container, Classes.FromAssembly(assembly));
			}
		}

		private void RegisterClasses(IWindsorContainer container, FromAssemblyDescriptor classes)
		{
			container.Register(
				classes
					.Pick()
					.If(Component.HasAttribute<TAttribute>)
					.WithServiceSelect((type, interfaces) =>
						type.GetInterfaces().Where(i => typeof(IDisposable) != i))
					.Configure(c =>
					{
						var attribute = c.Implementation.GetAttribute<TAttribute>();

						// Every TFactory method whose first parameter is TEnum must share one
						// return type; Single throws when there are no such methods or when their
						// return types differ.
						var selectorType = typeof(TFactory)
							.GetMethods()
							.Where(m => m.GetParameters().Select(p => p.ParameterType).FirstOrDefault() == typeof(TEnum))
							.GroupBy(m => m.ReturnType)
							.Single()
							.Key;

						// The default flag takes precedence over the attribute's enum value, so a
						// default component is named without regard to that value.
						var name = attribute.IsDefault
							? selectorType.DefaultComponentName()
							: selectorType.ComponentName(attribute.Type);

						c.Named(name);

						if (attribute.IsTransient)
						{
							c.LifestyleTransient();
						}
						else
						{
							c.LifestyleSingleton();
						}

						Log.InfoFormat("Registering Service {0} -> {1} : {2}",
							selectorType.Name,
							c.Implementation.Name,
							(attribute.IsTransient ? "Transient" : "Singleton"));
					})
				);
		}
	}
}
