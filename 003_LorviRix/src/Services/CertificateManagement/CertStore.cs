using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Wraps one opened X509Store; the store stays open until Dispose, which closes it.
    /// </summary>
    public sealed class CertStore : ICertStore, IDisposable
    {
        private bool disposed;
        private X509Store _certStore;

        /// <summary>
        /// writeAccess must be true for AddCert and RemoveCert to change the store.
        /// </summary>
        public CertStore(StoreLocation location, StoreName name, bool writeAccess)
        {
            _certStore = new X509Store(name, location);
            _certStore.Open(writeAccess ? OpenFlags.ReadWrite : OpenFlags.ReadOnly);
        }

        public void Dispose()
        {
            // The flag makes a second Dispose call a no-op.
            if (!disposed)
            {
                _certStore.Close();
                _certStore = null;
                disposed = true;
            }
        }

        public void AddCert(X509Certificate2 certificate)
        {
            _certStore.Add(certificate);
        }

        public void RemoveCert(X509Certificate2 certificate)
        {
            _certStore.Remove(certificate);
        }

        /// <summary>
        /// Searches again after each removal, so every certificate whose subject matches is
        /// removed, not just the first one.
        /// </summary>
        public void RemoveCerts(string nameMatch)
        {
            for (X509Certificate2 cert = FindCertificate(nameMatch); cert != null; cert = FindCertificate(nameMatch))
                RemoveCert(cert);
        }


        /// <summary>
        /// Matches on the exact subject name as parsed by BouncyCastle, not on a substring. Returns
        /// the first match, or null if none matches.
        /// </summary>
        public X509Certificate2 FindCertificate(string name)
        {
            var certificates = _certStore.Certificates;
            var subject = name.ToRalreliaX509Name();


            // Each certificate is converted to BouncyCastle form so both sides are compared as
            // X509Name values.
            return certificates.Cast<X509Certificate2>().Select(cert => new
                                                                {
                                                                    cert,
                                                                    bcCert = DotNetUtilities.FromX509Certificate(cert)
                                                                }).Where(a => a.bcCert.SubjectDN.Equals(subject))
                               .Select(a => a.cert).FirstOrDefault();
        }
    }
}
