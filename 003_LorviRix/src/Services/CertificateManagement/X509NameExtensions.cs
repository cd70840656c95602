using Org.BouncyCastle.Asn1.X509;

namespace LorviRix.Services.CertificateManagement
{
    public static class X509NameExtensions
    {
        /// <summary>
        /// The subject name the certificate service gives a certificate of this name.
        /// </summary>
        public static X509Name ToRalreliaX509Name(this string name)
        {
            return new X509Name("CN=" + name);
        }
    }
}
