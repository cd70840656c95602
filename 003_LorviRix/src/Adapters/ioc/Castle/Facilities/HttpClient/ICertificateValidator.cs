using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    public interface ICertificateValidator
    {
        /// <summary>
        /// Same inputs as a TLS validation callback, minus the sender; it must always decide.
        /// </summary>
        bool Validate(X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors);
    }
}
