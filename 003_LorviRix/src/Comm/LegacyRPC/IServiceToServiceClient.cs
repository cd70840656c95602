/*
 * Contract for a client sending raw byte requests to a host and port.
 */
namespace LorviRix.Comm.LegacyRPC
{
    public interface IServiceToServiceClient
    {
        string GetHostName();
        int GetHostPort();
        int GetSendTimeout();
        int GetRecvTimeout();
        void SetTimeouts(int sendSeconds, int recvSeconds);
        SendStatus Send(byte[] request);
        /// <summary>
        /// This overload also hands back the reply bytes through the out parameter.
        /// </summary>
        SendStatus Send(byte[] request, out byte[] response);
    }
}
