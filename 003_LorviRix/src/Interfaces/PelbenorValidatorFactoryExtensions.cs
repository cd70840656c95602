/*
 * Validates an object with a validator borrowed from the factory and hands the validator back in
 * finally, even when validation throws.
 */
using System;
using LorviRix.Lifecycle;
using LorviRix.Validation;

namespace LorviRix.Interfaces
{
	public static class PelbenorValidatorFactoryExtensions
	{
		public static void ValidateObject(this IPelbenorValidatorFactory factory, Type type, object obj)
		{
			var validator = factory.Create(type);
			// With no validator from the factory, the object is accepted without checks.
			if (validator == null) return;
			try
			{
				validator.ValidateObject(obj);
			}
			finally
			{
				factory.Release(validator);
			}
		}

		public static void ValidateObject<T>(this IPelbenorValidatorFactory factory, T @object) where T : class
		{
			var validator = factory.Create<T>();
			if (validator == null) return;
			try
			{
				validator.ValidateObject(@object);
			}
			finally
			{
				factory.Release(validator);
			}
		}
	}
}
