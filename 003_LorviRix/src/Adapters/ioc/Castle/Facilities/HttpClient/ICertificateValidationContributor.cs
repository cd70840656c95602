using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    public interface ICertificateValidationContributor
    {
        /// <summary>
        /// The nullable result lets a contributor give no verdict.
        /// </summary>
        bool? Validate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors);
    }
}
