/*
 * Builds ErrorStrings from an error id, an optional default title id and named arguments, and
 * fetches single strings by resource key.
 */
using System.Collections.Generic;
using LorviRix.Resources;

namespace LorviRix.ResourceManagement.Interfaces
{
    public interface IErrorMessageBuilder
    {
        ErrorStrings Build(ErrorMessageId errorId, ErrorMessageId? defaultTitleId, IDictionary<string, object> args);
        string GetString(string resourceKey);
    }
}
