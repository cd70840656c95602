/*
 * Converts a registry key with UnsafeAs, returning null for a null key instead of throwing.
 */
using System;

namespace LorviRix.Interfaces
{
	public static class RegKeyExtensions
	{
		public static T As<T>(this IRegKey key, bool takeOwnership = true)
			where T : class, IDisposable
		{
			if (key == null) return default(T);
			return key.UnsafeAs<T>(takeOwnership);
		}
	}
}
