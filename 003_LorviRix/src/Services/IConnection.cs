/*
 * Contract for connecting to an address with credentials, disconnecting, and reporting connection
 * state.
 */
namespace LorviRix.Services
{
    public interface IConnection
    {
        void Connect(string address, string userName, string password);
        void Disconnect();
        bool IsConnected { get; }
    }
}
