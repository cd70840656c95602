using LorviRix.Lifecycle;

namespace LorviRix.Security.Interfaces
{
    /// <summary>
    /// Implements IRelease, so passcodes obtained from it should be handed back through the
    /// factory's release once used.
    /// </summary>
    public interface IPasscodeFactory : IRelease
    {
        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>IPasscode.</returns>
        IPasscode Create();

        /// <summary>
        /// Creates the specified length.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns>IPasscode.</returns>
        IPasscode Create(int length);

        /// <summary>
        /// Creates the specified passcode.
        /// </summary>
        /// <param name="passcode">The passcode.</param>
        /// <returns>IPasscode.</returns>
        IPasscode Create(string passcode);
    }
}
