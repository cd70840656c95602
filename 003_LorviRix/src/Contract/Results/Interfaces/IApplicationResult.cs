/*
 * A result that exposes its ApplicationError for reading only.
 */
using FluentValidation.Results;

namespace LorviRix.Contract.Results.Interfaces
{
    public interface IApplicationResult
    {
        ApplicationError Error { get; }
    }
}
