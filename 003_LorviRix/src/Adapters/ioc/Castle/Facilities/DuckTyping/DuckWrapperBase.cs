/*
 * Base class that holds the wrapped object and decides when to peel a proxy back to its duck.
 */
using System;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class DuckWrapperBase
	{
		public readonly object TheDuck;

		public DuckWrapperBase(object theDuck)
		{
			TheDuck = theDuck;
		}

		/// <summary>
		/// Example: with target IBar, a proxy already implementing IBar is kept; with target
		/// object, any wrapper is unwrapped.
		/// </summary>
		protected object Unwrap(Type targetType, object obj) => obj == null || targetType != typeof(object) && targetType.IsInstanceOfType(obj) ? obj : (obj as DuckWrapperBase)?.TheDuck ?? obj;
	}
}
