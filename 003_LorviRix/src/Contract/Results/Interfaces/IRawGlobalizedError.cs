/*
 * Holds message and default-title resource strings, plus a CanParseMessageId flag.
 */
namespace LorviRix.Contract.Results.Interfaces
{
    public interface IRawGlobalizedError
    {
        string MessageResource { get; set; }
        string DefaultTitleResource { get; set; }
        bool CanParseMessageId { get; }
    }
}
