using System;
using System.Security.Cryptography.X509Certificates;

namespace LorviRix.Services.CertificateManagement
{
    public interface ICertificateService
    {
        /// <summary>
        /// Find a certificate.
        /// </summary>
        /// <param name="name">Certificate name</param>
        /// <param name="storeLocation">The store location.</param>
        /// <param name="storeName">The store name.</param>
        /// <returns>X509Certificate2.</returns>
        X509Certificate2 FindCertificate(string name, StoreLocation storeLocation, StoreName storeName);

        /// <summary>
        /// Generate a new SSL certificate.
        /// </summary>
        /// <param name="name">Certificate name</param>
        /// <param name="issuingCert">If non-null, the issuing certificate specified will be used to sign the new SSL certificate.</param>
        /// <param name="storeLocation">If null, store location will not be used.</param>
        /// <param name="storeName">If null, store name will not be used.</param>
        X509Certificate2 GenerateSSLCertificate(string name, X509Certificate2 issuingCert, string password, StoreLocation? storeLocation = null,
            StoreName? storeName = null, DateTime? expiration = null);

        /// <param name="name">Certificate name</param>
        X509Certificate2 GenerateCACertificate(string name, string password, StoreLocation? storeLocation = null, StoreName? storeName = null,
            DateTime? expiration = null);

        /// <summary>
        /// Stores the certificate without a password, so it is meant for certificates that need no
        /// private-key protection.
        /// </summary>
        void StoreCertificate(X509Certificate2 cert, StoreLocation storeLocation, StoreName storeName);

        /// <summary>
        /// Stores the private certificate certificate
        /// </summary>
        void StoreCertificate(X509Certificate2 cert, string password, StoreLocation storeLocation, StoreName storeName);
    }
}
