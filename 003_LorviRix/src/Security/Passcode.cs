/*
 * Holds a passcode, either given or generated from 62 letters and digits, together with its PBKDF2
 * hash stored as "base64hash|base64salt" and made with a fresh 8-byte random salt. VerifyPasscode
 * recomputes the hash of this instance's plain text using the salt from a stored string and
 * compares the result with the stored hash.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Org.BouncyCastle.Security;
using LorviRix.Security.Interfaces;

namespace LorviRix.Security
{
    public class Passcode : IPasscode
    {
        private const int PasscodeLength = 16;
        private const int HashLength = 16;
        private const int SaltLength = 8;
        private const char KeySaltSeparatorChar = '|';
        const string PasscodeChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private readonly string _passcode;
        private readonly string _hashedPasscode;
        /// <summary>
        /// Static and shared by all instances; only RandomString draws from it.
        /// </summary>
        private static RNGCryptoServiceProvider Random = new RNGCryptoServiceProvider();

        public Passcode() : this(RandomString(PasscodeLength)) { }
        public Passcode(int length) : this(RandomString(length)) { }

        public Passcode(string passcode)
        {
            _passcode = passcode;
            // Hashing happens in the constructor, so every instance carries a new salt even when
            // two of them hold the same text.
            _hashedPasscode = GetHashedPasscode();
        }

        public string PlainText => _passcode;
        public string Hashed => _hashedPasscode;

        public bool VerifyPasscode(string hashedPasscode)
        {
            // Base64 decoding runs before the length check, so a part that is not base64 throws
            // FormatException rather than the ArgumentException.
            var hashAndSalt = hashedPasscode.Split(KeySaltSeparatorChar).Select(Convert.FromBase64String).ToArray();
            if (hashAndSalt.Length != 2)
            {
                throw new ArgumentException("Hashed passcode is in an invalid format.");
            }
            // No iteration count is set here, matching GetHashedPasscode, so hashes from both
            // paths use the library default.
            using (var rfc = new Rfc2898DeriveBytes(_passcode, hashAndSalt[1]))
            {
                var hash = rfc.GetBytes(HashLength);
                return hash.SequenceEqual(hashAndSalt[0]);
            }
        }

        private string GetHashedPasscode()
        {
            using (var rfc = new Rfc2898DeriveBytes(_passcode, SaltLength))
            {
                var salt = rfc.Salt;
                var hash = rfc.GetBytes(HashLength);
                return $"{Convert.ToBase64String(hash)}{KeySaltSeparatorChar}{Convert.ToBase64String(salt)}";
            }
        }

        private static string RandomString(int size)
        {
            var builder = new System.Text.StringBuilder();
            for (int i = 0; i < size; i++)
            {
                var data = new byte[4];
                Random.GetBytes(data);
                // Four random bytes become an unsigned value reduced modulo 62; for example, 1000
                // % 62 = 8 selects 'I'.
                var index = BitConverter.ToUInt32(data, 0) % PasscodeChars.Length;
                builder.Append(PasscodeChars[(int)index]);
            }
            return builder.ToString();
        }
    }
}
