using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using log4net;
using LorviRix.Adapters.ioc.Castle.Facilities.HttpClient;
using LorviRix.Contract;

namespace LorviRix.Services.CertificateManagement
{
    public class SslCertificateService : ISslCertificateService
    {
        private readonly ICertificateService _certificateService;

        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public const string DefaultRootCertName = "DefaultRootCertificate";
        public const string DefaultRootCertPassword = "<default-root-cert-password>";
        public const string SslCertName = "SslCertificate_";

        public SslCertificateService(ICertificateService certificateService)
        {
            _certificateService = certificateService;
        }

        public void Initialize()
        {
            try
            {
                // Errors are logged rather than thrown so startup continues; a later call retries
                // the creation.
                GetDefaultRootCertificate();
            }
            catch (Exception e)
            {
                Log.Error("Initialize failed to create DefaultRootCertificate", e);
            }
        }

        /// <summary>
        /// Looks up the existing root first, so it is created only once per machine.
        /// </summary>
        public X509Certificate2 GetDefaultRootCertificate()
        {
            var certificate = _certificateService.FindCertificate(DefaultRootCertName, StoreLocation.LocalMachine, StoreName.Root);

            if (certificate != null)
            {
                return certificate;
            }
            Log.Info("Creating 'DefaultRootCertificate' certificate.");
            // The root lives 50 years from today's UTC midnight because it signs every short-lived
            // certificate.
            return _certificateService.GenerateCACertificate(
                name: DefaultRootCertName,
                password: DefaultRootCertPassword,
                storeLocation: StoreLocation.LocalMachine,
                storeName: StoreName.Root,
                expiration: DateTime.UtcNow.Date.AddYears(50)
                );
        }

        string GenerateSslCertName()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each name is unique.
            return string.Format("{0}{1:N}", SslCertName, Guid.NewGuid());
        }
        
        public X509Certificate2 GenerateSslCertificate(string sslCertPassword)
        {
            string name = GenerateSslCertName();
            Log.Info("Creating '" + name + "' certificate.");
            // Every call makes a new certificate valid for 30 days from today's UTC midnight,
            // issued by the root, which is created first if missing.
            return _certificateService.GenerateSSLCertificate(
                name: name,
                issuingCert: GetDefaultRootCertificate(),
                password: sslCertPassword,
                expiration: DateTime.UtcNow.Date.AddDays(30));
        }

    }
}
