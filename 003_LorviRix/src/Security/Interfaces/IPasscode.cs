namespace LorviRix.Security.Interfaces
{
    /// <summary>
    /// Holds a passcode both in plain text and in hashed form.
    /// </summary>
    public interface IPasscode
    {
        /// <summary>
        /// Gets the plain text.
        /// </summary>
        /// <value>The plain text.</value>
        string PlainText { get;  }

        /// <summary>
        /// Gets the hashed.
        /// </summary>
        /// <value>The hashed.</value>
        string Hashed { get;  }

        /// <summary>
        /// Verifies the passcode.
        /// </summary>
        /// <param name="hashedPasscode">The hashed passcode.</param>
        /// <returns><c>true</c> if [is passcode validated]; otherwise, <c>false</c>.</returns>
        bool VerifyPasscode(string hashedPasscode);
    }
}
