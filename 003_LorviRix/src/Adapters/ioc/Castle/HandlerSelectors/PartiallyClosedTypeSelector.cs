/*
 * Chooses handlers for generic services whose open definitions were recorded through
 * HandleService. HasOpinionAbout claims only those services, and SelectHandler returns the first
 * handler whose implementation a PartiallyClosedGenericArgMatcher reports as matching the
 * requested type, or null when none match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.MicroKernel;

namespace LorviRix.Adapters.ioc.Castle.HandlerSelectors
{
	public class PartiallyClosedTypeSelector : IHandlerSelector
	{
		private readonly HashSet<Type> _servicesOfInterest = new HashSet<Type>();

		public bool HasOpinionAbout(string key, Type service) =>
			service != null
			&& service.IsGenericType
			&& _servicesOfInterest.Contains(service.GetGenericTypeDefinition());

		public IHandler SelectHandler(string key, Type service, IHandler[] handlers)
		{
			return service == null ? null
			: handlers.FirstOrDefault(h => new PartiallyClosedGenericArgMatcher(service,
				h.ComponentModel.Implementation).IsMatch);
		}

		internal void HandleService(Type serviceType)
		{
			_servicesOfInterest.Add(serviceType);
		}
	}
}
