using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Wraps one certificate store, so every call acts on that store only.
    /// </summary>
    public interface ICertStore
    {
        /// <summary>
        /// Adds the specified certificate to the store.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        void AddCert(X509Certificate2 certificate);
        /// <summary>
        /// Removes a certificate from the local store.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        void RemoveCert(X509Certificate2 certificate);
        /// <summary>
        /// Removes the certs with the specified name.
        /// </summary>
        /// <param name="nameMatch">The name match.</param>
        void RemoveCerts(string nameMatch);
        /// <summary>
        /// Finds the certificate.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>X509Certificate2.</returns>
        X509Certificate2 FindCertificate(string name);
    }
}
