/*
 * Extends the command base with a username and passcode that are reachable only through
 * IAuthenticatedCommandBase, because both properties are implemented explicitly. The DataMember
 * names still put them on the wire.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands.Interfaces;

namespace LorviRix.Contract.Commands
{
    [DataContract]
    public abstract class AuthenticatedCommandBase : CommandBase, IAuthenticatedCommandBase
    {
        private string _username;
        private string _passcode;

        [DataMember(Name = "Username")]
        string IAuthenticatedCommandBase.Username
        {
            get { return _username; }
            set { _username = value; }
        }

        [DataMember(Name = "Passcode")]
        string IAuthenticatedCommandBase.Passcode
        {
            get { return _passcode; }
            set { _passcode = value; }
        }
    }
}
