/*
 * Exposes an error's category untyped through GetCategoryData and typed through CategoryData,
 * covariant in the ErrorCategory subtype.
 */
using FluentValidation.Results;

namespace LorviRix.Contract.Results.Interfaces
{
    public interface IApplicationError
    {
        ErrorCategory GetCategoryData();
    }

    public interface IApplicationError<out T> : IApplicationError
        where T : ErrorCategory
    {
        T CategoryData { get; }
    }
}
