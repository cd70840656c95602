/*
 * Marks an interface with the concrete type whose members a duck proxy calls in its place.
 */
using System;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	[AttributeUsage(AttributeTargets.Interface)]
	public class DuckAttribute : Attribute
	{
		public DuckAttribute(Type duckType)
		{
			DuckType = duckType;
		}

		public Type DuckType { get; }
	}
}
