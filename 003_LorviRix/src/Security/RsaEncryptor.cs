/*
 * Generates a 2048-bit RSA key pair and returns both halves as XML strings in an RsaKeyPair.
 */
using System.Security.Cryptography;

namespace LorviRix.Security
{
    public class RsaEncryptor
    {
        private RSACryptoServiceProvider _rsa;

        public RsaKeyPair GenerateKeyPair()
        {
            _rsa = new RSACryptoServiceProvider(2048);
            var publicKeyData = _rsa.ToXmlString(false);
            // With true the XML includes the private parameters as well as the public ones, so
            // PrivateKeyData alone is enough to rebuild both keys.
            var privateKeyData = _rsa.ToXmlString(true);

            return new RsaKeyPair(privateKeyData, publicKeyData);
        }
    }

    public class RsaKeyPair
    {
        public RsaKeyPair(string privateData, string publicData)
        {
            PrivateKeyData = privateData;
            PublicKeyData = publicData;
        }

        public string PrivateKeyData { get; set; }
        public string PublicKeyData { get; set; }
    }
}
