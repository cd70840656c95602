namespace LorviRix.Contract.Commands.Interfaces
{
    /// <summary>
    /// Marks a command that a command handler takes.
    /// </summary>
    public interface ICommand
    {
    }
}
