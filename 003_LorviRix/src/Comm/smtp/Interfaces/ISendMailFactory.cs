/*
 * Builds mail senders from server, port, credentials and TLS choice, and releases them afterwards.
 */
namespace LorviRix.Comm.smtp.Interfaces
{
    public interface ISendMailFactory
    {
        ISendMail Create(string serverAddess, int serverPort, string userName, string password, bool useTls);
        void Release(ISendMail sendMail);
    }
}
