/*
 * FluentValidation base validator whose two ValidateObject overloads run the rules defined by
 * subclasses. On any failure it throws a globalized Validation error listing each failure; a valid
 * object returns silently.
 */
using System.Linq;
using FluentValidation;
using FluentValidation.Results;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;

namespace LorviRix.Validation
{
    public class PelbenorValidator<T> : AbstractValidator<T>, IPelbenorValidator<T>, IPelbenorValidator
    {
        public void ValidateObject(object obj)
        {
            // The untyped overload goes through the non-generic IValidator interface, so callers
            // holding only an object can still reach the typed rules.
            var result = ((IValidator)this).Validate(new ValidationContext<object>(obj));
            if (result.IsValid) return;
            ThrowException(result);
        }

        public void ValidateObject(T obj)
        {
            var result = Validate(obj);
            if (result.IsValid) return;
            ThrowException(result);
        }

        private static void ThrowException(ValidationResult validationResult)
        {
            // Only the message and the property name are copied into each failure.
            GlobalizedErrorException.Throw(Resources.ErrorMessageId.Validation, new ValidationFailureCategory
            {
                ValidationFailures = validationResult.Errors.Select(e => new PelbenorValidationFailure { ErrorMessage = e.ErrorMessage, PropertyName = e.PropertyName}).ToArray()
            });
        }
    }
}
