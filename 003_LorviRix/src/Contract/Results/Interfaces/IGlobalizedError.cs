/*
 * An application error identified by a message ID, with an optional default title ID.
 */
using FluentValidation.Results;
using LorviRix.Resources;

namespace LorviRix.Contract.Results.Interfaces
{
    public interface IGlobalizedError : IApplicationError
    {
        ErrorMessageId? DefaultTitle { get; }
        ErrorMessageId MessageID { get; }
    }
}
