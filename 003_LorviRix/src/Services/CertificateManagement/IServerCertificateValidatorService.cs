using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Decides whether a server certificate is accepted; the signature of a TLS validation callback.
    /// </summary>
    public interface IServerCertificateValidatorService
    {
        bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors);
    }
}
