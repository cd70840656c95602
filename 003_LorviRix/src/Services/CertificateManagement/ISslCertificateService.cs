using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Initialize is expected to run before the other methods, since it loads the root certificate
    /// they depend on.
    /// </summary>
    public interface ISslCertificateService
    {
        /// <summary>
        /// Initializes the generation of a root certificate (if needed) and thereafter loads the result into an overseer property.
        /// </summary>
        void Initialize();
        /// <summary>
        /// Gets the default root certificate.
        /// </summary>
        /// <returns>X509Certificate2.</returns>
        X509Certificate2 GetDefaultRootCertificate();
        /// <summary>
        /// Generates an SSL certificate.
        /// </summary>
        X509Certificate2 GenerateSslCertificate(string sslCertPassword);
    }
}
