/*
 * Base for certificate validators. The public three-argument Validate accepts a connection that
 * has no SSL policy errors and rejects one that has no remote certificate. Otherwise it leaves the
 * verdict to the subclass's two-argument Validate. The class also exposes shared validator
 * instances and the URI scheme used to route requests through a chosen validator.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    public abstract class CertificateValidator : ICertificateValidator
    {
        public const string Scheme = "cert-validator-https";
        [ExcludeFromCodeCoverage]
        public static ICertificateValidator AnyCertificate { get; } = new AnyCertificate();
        [ExcludeFromCodeCoverage]
        public static ICertificateValidator ValidCertificate { get; } = new ValidCertificate();

        protected internal abstract bool Validate(X509Certificate cert, X509Chain chain);

        public bool Validate(X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // For example, RemoteCertificateNameMismatch alone reaches the subclass check, while
            // any flags that include RemoteCertificateNotAvailable give false without calling it.
            return sslPolicyErrors == SslPolicyErrors.None ||
                   (!sslPolicyErrors.HasFlag(SslPolicyErrors.RemoteCertificateNotAvailable) && Validate(cert, chain));
        }

        [ExcludeFromCodeCoverage]
        public static ICertificateValidator TrustedCertificate(string hash)
        {
            return new TrustedCertificate(hash);
        }
    }
}
