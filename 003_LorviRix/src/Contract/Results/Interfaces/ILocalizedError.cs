/*
 * An application error given as title, message and details strings.
 */
namespace LorviRix.Contract.Results.Interfaces
{
    public interface ILocalizedError : IApplicationError
    {
        string Title { get; }
        string Message { get; }
        string Details { get; }
    }
}
