/*
 * Derives a base64 PBKDF2 hash of 24 bytes with 1000 iterations from a value and a base64 salt,
 * and creates random 24-byte salts in that same base64 form.
 */
using System;
using System.Security.Cryptography;

namespace LorviRix.Security.Interfaces
{
    public class HashProvider : IHashProvider
    {
        public const int HashByteSize = 24;
        public const int Iterations = 1000;
        public const int SaltByteSize = 24;

        public string Create(string value, string salt)
        {
            // The salt must be valid base64; Rfc2898DeriveBytes also rejects salts shorter than 8
            // bytes.
            var saltData = Convert.FromBase64String(salt);
            var pbkdf2 = new Rfc2898DeriveBytes(value, saltData)
            {
                IterationCount = Iterations
            };

            var hash = pbkdf2.GetBytes(HashByteSize);

            return Convert.ToBase64String(hash);
        }

        public string CreateSalt()
        {
            var rand = new RNGCryptoServiceProvider();
            var salt = new byte[SaltByteSize];
            rand.GetBytes(salt);
            return Convert.ToBase64String(salt);
        }
    }
}
