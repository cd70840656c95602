/*
 * Serializable request with domain credentials, a force flag and a package URL used to upgrade the
 * agent.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class UpgradeAgentCommand : AuthenticatedCommandBase
    {
        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool Force { get; set; }

        [DataMember]
        public string UpgradePackageURL { get; set; }
    }
}
