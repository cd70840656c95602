/*
 * Validator contracts: the generic one adds a typed ValidateObject overload, contravariant in T,
 * beside the object version.
 */
using FluentValidation;

namespace LorviRix.Validation
{
    public interface IPelbenorValidator
    {
        void ValidateObject(object obj);
    }

    public interface IPelbenorValidator<in T> : IPelbenorValidator
    {
        void ValidateObject(T obj);
    }
}
