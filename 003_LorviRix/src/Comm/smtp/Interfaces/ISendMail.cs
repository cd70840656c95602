/*
 * Sends one mail message; CanSend reports whether sending is possible, and recipients and
 * attachment each arrive as a single string.
 */
namespace LorviRix.Comm.smtp.Interfaces
{
    public interface ISendMail
    {
        bool CanSend { get; }

        void Send(string fromAddress, string fromName, string recipientList, string subject, string messageBody,
            string attachment);
    }
}
