namespace LorviRix.Security.Interfaces
{
    /// <summary>
    /// The same value and salt should give the same hash, so the salt must be stored alongside the
    /// hash for later checks.
    /// </summary>
    public interface IHashProvider
    {
        /// <summary>
        /// Create a salt.
        /// </summary>
        string CreateSalt();

        /// <summary>
        /// Create a hash for the specified value
        /// </summary>
        string Create(string value, string salt);
    }

}
