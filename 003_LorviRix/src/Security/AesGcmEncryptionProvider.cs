/*
 * Encrypts and decrypts strings with AES-GCM through BouncyCastle, returning a JSON object whose
 * base64 fields hold a random IV, the authentication tag and the ciphertext. The constructor loads
 * the key from a JSON key file through IFileService, or generates a new random key and writes it
 * there if the file cannot be read. Encrypt and Decrypt share only the key and the random source;
 * each call builds and initialises its own cipher. Null input returns null with a warning in both
 * directions.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using log4net;
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using LorviRix.Interfaces;
using LorviRix.Security.Interfaces;

namespace LorviRix.Security
{
    public class AesGcmEncryptionProvider : IEncryptionProvider
    {
        private readonly IFileService _fileService;
        /// <summary>
        /// Sizes in bits: the IV is 12 bytes and new for every Encrypt call, the tag is 16 bytes
        /// and the generated key is 32 bytes.
        /// </summary>
        private const int IvSizeBits = 96;
        private const int TagSizeBits = 128;
        private const int KeySizeBits = 256;

        /// <summary>
        /// Decoded from the key file's base64 once, at construction; AES accepts only 16, 24 or 32
        /// bytes, so a key of another length fails when the cipher is initialised.
        /// </summary>
        private readonly byte[] _key;
        private readonly SecureRandom _random = new SecureRandom();

        public AesGcmEncryptionProvider(IFileService fileService, string keyStoreLocation)
        {
            _fileService = fileService;

            var keyData = GetKeyData(keyStoreLocation);
            _key = Convert.FromBase64String(keyData.key);
        }

        public string Encrypt(string clearText)
        {
            if (clearText == null)
            {
                Log.WarnFormat("Encrypting null text");
                return null;
            }

            var iv = new byte[IvSizeBits / 8];
            _random.NextBytes(iv);

            // set up cipher
            var cipher = new GcmBlockCipher(new AesEngine());
            var keyParam = new KeyParameter(_key);
            // The associated data is empty, so Decrypt must pass the same empty array for the tag
            // to match.
            var parameters = new AeadParameters(keyParam, TagSizeBits, iv, new byte[0]);
            cipher.Init(true, parameters);

            // perform the encryption
            var plainBytes = Encoding.UTF8.GetBytes(clearText);
            // For encryption the output size is the input plus the 16 tag bytes; "hello" gives 5 +
            // 16 = 21 bytes, and DoFinal writes the tag after the bytes that ProcessBytes
            // produced.
            var cipherBytes = new byte[cipher.GetOutputSize(plainBytes.Length)];
            var cipherLength = cipher.ProcessBytes(plainBytes, 0, plainBytes.Length, cipherBytes, 0);
            cipher.DoFinal(cipherBytes, cipherLength);

            // get tag
            var auth = cipher.GetMac();

            var data = new EncryptedData()
            {
                iv = Convert.ToBase64String(iv),
                tag = Convert.ToBase64String(auth),
                content = Convert.ToBase64String(cipherBytes, 0, cipherBytes.Length - auth.Length)
            };

            var jsonText = JsonConvert.SerializeObject(data);
            return jsonText;
        }
        
        public string Decrypt(string encryptedText)
        {
            if (encryptedText == null)
            {
                Log.WarnFormat("Decrypting null text");
                return null;
            }

            var data = JsonConvert.DeserializeObject<EncryptedData>(encryptedText);
            var iv = Convert.FromBase64String(data.iv);
            var auth = Convert.FromBase64String(data.tag);
            var encrypted = Convert.FromBase64String(data.content);

            // re-attach authentication data on the end
            var cipherBytes = new byte[auth.Length + encrypted.Length];
            encrypted.CopyTo(cipherBytes, 0);
            auth.CopyTo(cipherBytes, encrypted.Length);

            using (var msDecrypt = new MemoryStream(cipherBytes))
            using (var br = new BinaryReader(msDecrypt))
            {
                // set up cipher
                var cipher = new GcmBlockCipher(new AesEngine());
                var keyParam = new KeyParameter(_key);
                var parameters = new AeadParameters(keyParam, TagSizeBits, iv, new byte[0]);
                cipher.Init(false, parameters);

                // perform the decryption
                var bytes = br.ReadBytes(cipherBytes.Length);
                // For decryption the output size is the input minus the 16 tag bytes, so
                // plainBytes holds exactly the plaintext; DoFinal checks the tag and throws
                // InvalidCipherTextException on a wrong key, IV or altered data.
                var plainBytes = new byte[cipher.GetOutputSize(bytes.Length)];
                var plainLength = cipher.ProcessBytes(bytes, 0, bytes.Length, plainBytes, 0);
                cipher.DoFinal(plainBytes, plainLength);

                string text = Encoding.UTF8.GetString(plainBytes);
                return text;
            }
        }

        private KeyData GetKeyData(string keyStoreLocation)
        {
            // A missing or unreadable file leads to a new key, and text encrypted under an earlier
            // key can no longer be decrypted.
            if (_fileService.FileExistsAndCanRead(keyStoreLocation))
            {
                var keyFile = _fileService.ReadAllText(keyStoreLocation);
                var keyData = JsonConvert.DeserializeObject<KeyData>(keyFile);
                return keyData;
            }

            return CreateKeyData(keyStoreLocation);
        }

        private KeyData CreateKeyData(string keyStoreLocation)
        {
            Log.WarnFormat("Generating a new encryption key...");

            var secretKey = new byte[KeySizeBits / 8];
            _random.NextBytes(secretKey);
            var keyData = new KeyData {key = Convert.ToBase64String(secretKey)};
            var keyText = JsonConvert.SerializeObject(keyData);
            try
            {
                // A write failure is logged and rethrown, so the constructor fails rather than
                // holding a key that was never stored.
                _fileService.WriteAllText(keyStoreLocation, keyText);
            }
            catch (Exception excp)
            {
                Log.ErrorFormat("Failed to generate a new encryption key. EXCP: {0}", excp);
                throw;
            }

            return keyData;
        }
        
        /// <summary>
        /// Key file shape: a JSON object with one base64 "key" field.
        /// </summary>
        class KeyData
        {
            public string key { get; set; }
        }
        /// <summary>
        /// The lower-case property names become the JSON field names, so changing them breaks
        /// reading of existing encrypted text.
        /// </summary>
        public class EncryptedData
        {
            public string iv { get; set; }
            public string content { get; set; }
            public string tag { get; set; }
        }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    }
}
