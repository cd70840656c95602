/*
 * A result whose ApplicationError can be both read and replaced.
 */
using FluentValidation.Results;

namespace LorviRix.Contract.Results.Interfaces
{
    public interface IResult
    {
        ApplicationError Error { get; set; }
    }
}
