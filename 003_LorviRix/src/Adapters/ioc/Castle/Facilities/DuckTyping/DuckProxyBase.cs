/*
 * Implementation type behind every duck proxy. Identity members and Dispose forward to the wrapped
 * object.
 */
using System;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class DuckProxyBase : DuckWrapperBase, IDisposable
	{
		public DuckProxyBase(object theDuck) : base(theDuck) {}

		public override string ToString() => TheDuck.ToString();

		/// <summary>
		/// Unwraps the other side, so a proxy equals its own duck or another proxy around the same
		/// duck.
		/// </summary>
		public override bool Equals(object obj) => TheDuck.Equals(Unwrap(typeof(object), obj));

		public override int GetHashCode() => TheDuck.GetHashCode();

		public void Dispose() => (TheDuck as IDisposable)?.Dispose();
	}
}
