/*
 * Reads a T from Castle arguments by key, falling back to a lookup by the type itself, and throws
 * KeyNotFoundException when neither gives a value.
 */
using System.Collections.Generic;
using Castle.MicroKernel;

namespace LorviRix.Adapters.ioc.Castle.Extensions
{
	public static class ArgumentsExtensions
	{
		public static T GetByNameOrType<T>(this Arguments args, string key) =>
			(T) ((args[key] is T arg ? arg : args[typeof(T)]) ?? 
		    throw new KeyNotFoundException($"Could not find argument of type {typeof(T)} by key {key} or Type"));
	}
}
