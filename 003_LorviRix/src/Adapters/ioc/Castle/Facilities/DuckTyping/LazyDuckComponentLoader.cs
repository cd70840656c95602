/*
 * Lazy loader that registers a duck proxy on demand for any requested name with the LazyDuck
 * prefix. No duck type is registered, so theDuck must be passed in.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers;
using System;
using LorviRix.Adapters.ioc.Castle.Extensions;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class LazyDuckComponentLoader : ILazyComponentLoader
	{
		public IRegistration Load(string name, Type service, Arguments arguments)
		{
			if (name?.StartsWith(DuckTypeFacility.LazyDuckComponentKeyPrefix) != true)
				return null;
			
			return Component.For(service).ConfigureAsDuck().Named(DuckTypeFacility.LazyDuckComponentKeyPrefix + service.FullName);
		}
	}
}
