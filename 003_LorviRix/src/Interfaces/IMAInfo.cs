/*
 * Mutable connection details: address, port, SSL and certificate-error options, plus flags for a
 * failed infrastructure update and for removing the registration.
 */
namespace LorviRix.Interfaces
{
    public interface IMAInfo
    {
        string Address { get; set; }
        int Port { get; set; }
        bool UseSSL { get; set; }
        bool IgnoreCertErrors { get; set; }
        bool UpdateInfrastuctureFailed { get; set; }
        bool RemoveRegistration { get; set; }
    }
}
