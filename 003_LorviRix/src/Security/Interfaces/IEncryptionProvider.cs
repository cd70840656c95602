namespace LorviRix.Security.Interfaces
{
    /// <summary>
    /// Encrypt and Decrypt are meant to be inverses over strings, so the text form of the
    /// ciphertext must survive a round trip back through Decrypt.
    /// </summary>
    public interface IEncryptionProvider
    {
        /// <summary>
        /// Encrypts the string
        /// </summary>
        string Encrypt(string clearText);

        /// <summary>
        /// Decrypts the string
        /// </summary>
        string Decrypt(string encryptedText);
    }

}
