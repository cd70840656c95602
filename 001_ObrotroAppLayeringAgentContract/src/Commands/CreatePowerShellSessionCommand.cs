/*
 * Serializable request with the login, password, optional idle lifetime in minutes and a
 * per-session locking flag used to create a PowerShell session.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class CreatePowerShellSessionCommand : AuthenticatedCommandBase
    {
        [DataMember]
        public string SessionUsername { get; set; }

        [DataMember]
        public string SessionPassword { get; set; }

        [DataMember]
        public int? IdleTimeToLiveMinutes { get; set; }

        [DataMember]
        public bool LockPerSession { get; set; }
    }
}
