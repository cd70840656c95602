/*
 * A remoting server with Start and Stop, and a call that registers gateways on it.
 */
namespace LorviRix.Comm.Remoting.Interfaces
{
    public interface IRemotingHost
    {
        void Start();
        void Stop();
        void RegisterGateway(IRemotingGateway remotingGateway);
    }


}
