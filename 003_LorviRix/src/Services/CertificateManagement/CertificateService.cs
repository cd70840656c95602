using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using log4net;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;

namespace LorviRix.Services.CertificateManagement
{
    /// <summary>
    /// Makes certificates with BouncyCastle and keeps them in the machine's X509 stores. A CA is
    /// self-signed and may sign certificates; an SSL certificate is for this host and is signed by
    /// its issuing certificate (self-signed without one). Both carry their private key.
    /// </summary>
    public class CertificateService : ICertificateService
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const int KeyStrength = 2048;

        public X509Certificate2 FindCertificate(string name, StoreLocation storeLocation, StoreName storeName)
        {
            using (var store = new CertStore(storeLocation, storeName, false))
            {
                return store.FindCertificate(name);
            }
        }

        public X509Certificate2 GenerateCACertificate(string name, string password, StoreLocation? storeLocation = null, StoreName? storeName = null, DateTime? expiration = null)
        {
            var keys = GenerateKeys();
            var generator = CreateGenerator(name, name, keys.Public, expiration ?? DateTime.UtcNow.Date.AddYears(10));
            generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign | KeyUsage.DigitalSignature));
            var certificate = Sign(generator, keys.Private, keys, password);
            Store(certificate, password, storeLocation, storeName);
            return certificate;
        }

        public X509Certificate2 GenerateSSLCertificate(string name, X509Certificate2 issuingCert, string password, StoreLocation? storeLocation = null, StoreName? storeName = null, DateTime? expiration = null)
        {
            var keys = GenerateKeys();
            var issuer = issuingCert == null ? name.ToRalreliaX509Name() : DotNetUtilities.FromX509Certificate(issuingCert).SubjectDN;
            var generator = CreateGenerator(issuer, name.ToRalreliaX509Name(), keys.Public, expiration ?? DateTime.UtcNow.Date.AddYears(1));
            generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.IdKPServerAuth));
            generator.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new[]
            {
                new GeneralName(GeneralName.DnsName, Dns.GetHostName()),
                new GeneralName(GeneralName.DnsName, "localhost")
            }));
            if (issuingCert != null)
                generator.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(DotNetUtilities.FromX509Certificate(issuingCert)));
            var signingKey = issuingCert == null ? keys.Private : DotNetUtilities.GetKeyPair(issuingCert.PrivateKey).Private;
            var certificate = Sign(generator, signingKey, keys, password);
            Store(certificate, password, storeLocation, storeName);
            return certificate;
        }

        public void StoreCertificate(X509Certificate2 cert, StoreLocation storeLocation, StoreName storeName)
        {
            using (var store = new CertStore(storeLocation, storeName, true))
            {
                store.AddCert(cert);
            }
        }

        public void StoreCertificate(X509Certificate2 cert, string password, StoreLocation storeLocation, StoreName storeName)
        {
            // The private key goes into a key container named after the certificate's hash, which
            // is where the store looks for the key of a certificate it loads.
            var container = new CspParameters
            {
                KeyContainerName = cert.Thumbprint,
                Flags = storeLocation == StoreLocation.LocalMachine ? CspProviderFlags.UseMachineKeyStore : CspProviderFlags.NoFlags
            };
            using (var key = new RSACryptoServiceProvider(container))
            {
                key.ImportParameters(((RSA)cert.PrivateKey).ExportParameters(true));
                // Setting it after the import is what saves the imported key.
                key.PersistKeyInCsp = true;
            }
            StoreCertificate(cert, storeLocation, storeName);
        }

        private void Store(X509Certificate2 certificate, string password, StoreLocation? storeLocation, StoreName? storeName)
        {
            if (storeLocation.HasValue && storeName.HasValue)
            {
                Log.InfoFormat("Storing certificate '{0}' in {1}/{2}", certificate.Subject, storeLocation, storeName);
                StoreCertificate(certificate, password, storeLocation.Value, storeName.Value);
            }
        }

        private static AsymmetricCipherKeyPair GenerateKeys()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), KeyStrength));
            // Mono's TLS server cannot load a key whose private parts are shorter than their full
            // width (they reach it with a leading zero byte), so such a key is made again.
            AsymmetricCipherKeyPair keys;
            do
            {
                keys = generator.GenerateKeyPair();
            } while (!IsFullWidth((RsaPrivateCrtKeyParameters)keys.Private));
            return keys;
        }

        private static bool IsFullWidth(RsaPrivateCrtKeyParameters key)
        {
            int Bytes(BigInteger value) => (value.BitLength + 7) / 8;
            var half = Bytes(key.Modulus) / 2;
            return Bytes(key.Exponent) == Bytes(key.Modulus) && Bytes(key.DP) == half && Bytes(key.DQ) == half && Bytes(key.QInv) == half;
        }

        private static X509V3CertificateGenerator CreateGenerator(string issuer, string subject, AsymmetricKeyParameter publicKey, DateTime expiration)
        {
            return CreateGenerator(issuer.ToRalreliaX509Name(), subject.ToRalreliaX509Name(), publicKey, expiration);
        }

        private static X509V3CertificateGenerator CreateGenerator(X509Name issuer, X509Name subject, AsymmetricKeyParameter publicKey, DateTime expiration)
        {
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.ValueOf(long.MaxValue), new SecureRandom()));
            generator.SetIssuerDN(issuer);
            generator.SetSubjectDN(subject);
            generator.SetNotBefore(DateTime.UtcNow.Date.AddDays(-1));
            generator.SetNotAfter(expiration);
            generator.SetPublicKey(publicKey);
            generator.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(publicKey));
            return generator;
        }

        /// <summary> The signed certificate with its private key, as an X509Certificate2. </summary>
        private static X509Certificate2 Sign(X509V3CertificateGenerator generator, AsymmetricKeyParameter signingKey, AsymmetricCipherKeyPair keys, string password)
        {
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", signingKey));
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("key", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, password.ToCharArray(), new SecureRandom());
                return new X509Certificate2(pfx.ToArray(), password, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.MachineKeySet);
            }
        }
    }
}
