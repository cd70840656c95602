namespace LorviRix.Handlers.Interfaces
{
    /// <summary>
    /// Marks a command or query handler, so installers can register them by this type.
    /// </summary>
    public interface IHandler
    {
    }
}
