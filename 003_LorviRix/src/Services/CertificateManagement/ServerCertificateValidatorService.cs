using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using LorviRix.Adapters.ioc.Castle.Facilities.HttpClient;

namespace LorviRix.Services.CertificateManagement
{
    public class ServerCertificateValidatorService : IServerCertificateValidatorService
    {
        private readonly ICertificateValidationContributor[] _contributors;

        public ServerCertificateValidatorService(ICertificateValidationContributor[] contributors = null)
        {
            _contributors = contributors ?? new ICertificateValidationContributor[0];
        }

        public bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Any contributor returning false rejects the certificate. Otherwise any true accepts
            // it. If every contributor returns null, or there are none, the result is true only
            // when there were no SSL policy errors.
            return _contributors.Select(i => i.Validate(sender, certificate, chain, sslPolicyErrors)).Aggregate((bool?)null,
                    (x, y) =>
                    {
                        // With x as the result so far and y as the current vote, a false y
                        // replaces a null x, and true never overrides an earlier false.
                        var result = x.GetValueOrDefault() || (!y.GetValueOrDefault() && !x.HasValue) ? y : x;
                        return result ?? x ?? y;
                    }) ?? sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
