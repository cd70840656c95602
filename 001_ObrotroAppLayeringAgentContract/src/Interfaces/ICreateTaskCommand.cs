namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    /// <summary>
    /// Denotes that a command is used to create a task.
    /// </summary>
    public interface ICreateTaskCommand
    {
        /// <summary>
        /// Gets the task id.
        /// </summary>
        long TaskId { get; }
    }
}
