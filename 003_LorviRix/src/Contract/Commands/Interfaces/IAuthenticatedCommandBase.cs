using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Contract.Commands.Interfaces
{
    /// <summary>
    /// Any <see cref="RemotingCommand" /> that requires authorization must implement IAuthenticatedCommandBase
    /// so that the gateway can extract the authorization information without knowing the exact type.
    /// </summary>
    public interface IAuthenticatedCommandBase
    {
        /// <summary>
        /// The gateway reads this without knowing the concrete command type.
        /// </summary>
        string Username {
            get;
            set;
        }

        /// <summary>
        /// This holds a credential, so it should not be logged.
        /// </summary>
        string Passcode {
            get;
            set;
        }
    }
}
