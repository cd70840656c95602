namespace LorviRix.Comm.Remoting.Interfaces
{
    /// <summary>
    /// Marks a handler that the remoting host serves.
    /// </summary>
    public interface IRemotingHandler
    {
    }
}
