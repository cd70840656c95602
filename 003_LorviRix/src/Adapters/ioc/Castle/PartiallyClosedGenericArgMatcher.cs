/*
 * Matches the generic arguments of a closed generic type against the same generic interface as
 * implemented by a partially closed type, recording which open generic parameter stands for which
 * concrete argument. The constructor finds that interface, runs the recursive Match once and
 * stores the outcome in IsMatch; the indexer then reads the recorded mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorviRix.Base.Extensions;
using Castle.DynamicProxy.Internal;

namespace LorviRix.Adapters.ioc.Castle
{
	class PartiallyClosedGenericArgMatcher
	{
		readonly Dictionary<Type, Type> _results = new Dictionary<Type, Type>();

		public PartiallyClosedGenericArgMatcher(Type closedType, Type partialType)
		{
			var closedArgs = closedType.GetGenericArguments();
			// GetPartialType uses First, so a partial type without an interface of the closed
			// type's generic definition throws InvalidOperationException here.
			var partialArgs = GetPartialType(closedType, partialType).GetGenericArguments();
			IsMatch = Match(closedArgs, partialArgs);
		}

		public static Type GetPartialType(Type closedType, Type partialType)
		{
			return partialType.GetAllInterfaces().First(
					i =>
							i.IsGenericType &&
							i.GetGenericTypeDefinition() == closedType.GetGenericTypeDefinition());
		}

		public bool IsMatch { get; }

		/// <summary>
		/// Throws KeyNotFoundException for a parameter that Match never recorded, for example one
		/// after an early mismatch.
		/// </summary>
		public Type this[Type genericParam] => _results[genericParam];

		private bool Match(Type[] closedArgs, Type[] partialArgs)
		{
			for (var i = 0; i < closedArgs.Length; i++)
			{
				var partialParam = partialArgs[i];
				var closedParam = closedArgs[i];

				// non-specific type match
				if (partialParam.IsGenericParameter)
				{
					// store 'replacement' symbols
					_results[partialParam] = closedParam;
					continue;
				}

				// nested generics
				if (partialParam.IsGenericType)
				{
					// nested types do not match
					if (!closedParam.IsGenericType ||
					    partialParam.GetGenericTypeDefinition() != closedParam.GetGenericTypeDefinition())
					{
						return false;
					}

					// nested types match, check the containing types
					var closedChildArgs = closedParam.GetGenericArguments();
					var partialChildArgs = partialParam.GetGenericArguments();
					// For closed IHandler<List<int>> against partial IHandler<List<T>>, the
					// definitions of List agree, so this recursion maps T to int.
					if (!Match(closedChildArgs, partialChildArgs))
					{
						return false;
					}

					continue;
				}

				// check exact match
				if (partialParam != closedParam)
				{
					return false;
				}
			}
			return true;
		}
	}
}
