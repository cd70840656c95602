/*
 * Ambient flags for including encrypted properties and decrypting their values.
 */
namespace LorviRix.Security.Serialization
{
    public class EncryptionContext
    {
        public bool IncludeEncrypted { get; set; }
        public bool Decrypt { get; set; }
    }
}
