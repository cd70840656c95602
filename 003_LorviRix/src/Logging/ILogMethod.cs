/*
 * Produces a string to be logged.
 */
namespace LorviRix.Logging
{
    public interface ILogMethod
    {
        string Log();
    }
}
