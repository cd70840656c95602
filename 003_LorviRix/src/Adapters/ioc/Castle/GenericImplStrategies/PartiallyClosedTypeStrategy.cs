/*
 * Supplies Windsor with the type arguments that close a generic implementation. Each of the
 * implementation's generic parameters, in declared order, is looked up in a
 * PartiallyClosedGenericArgMatcher built from the requested type and the implementation.
 */
using System;
using System.Linq;
using Castle.Core;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Handlers;

namespace LorviRix.Adapters.ioc.Castle.GenericImplStrategies
{
	public sealed class PartiallyClosedTypeStrategy : IGenericImplementationMatchingStrategy
	{
		public static readonly PartiallyClosedTypeStrategy Instance = new PartiallyClosedTypeStrategy();

		private PartiallyClosedTypeStrategy()
		{
		}

		public Type[] GetGenericArguments(ComponentModel model, CreationContext context)
		{
			var allArgs = model.Implementation.GetGenericArguments();
			var matcher = new PartiallyClosedGenericArgMatcher(context.RequestedType, model.Implementation);
			return allArgs.Select(x => matcher[x]).ToArray();
		}
	}
}
