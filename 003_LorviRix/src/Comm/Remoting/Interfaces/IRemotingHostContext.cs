/*
 * Carries a remoting host's port and a flag for whether it is secure.
 */
namespace LorviRix.Comm.Remoting.Interfaces
{
    public interface IRemotingHostContext
    {
        int Port { get; }
        bool Secure { get; }
    }
}
