namespace LorviRix.Security.Interfaces
{
    /// <summary>
    /// Two overloads: one takes an explicit length, the other leaves the length to the
    /// implementation.
    /// </summary>
    public interface IPasscodeGenerator
    {
        /// <summary>
        /// Generates a new passcode.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns>System.String.</returns>
        string GeneratePassword(int length);

        /// <summary>
        /// Generates a new passcode.
        /// </summary>
        /// <returns>System.String.</returns>
        string GeneratePassword();
    }
}
