/*
 * Serializable request with the address, login, password and free-text comment used to register a
 * management appliance.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class RegisterManagementApplianceCommand : AuthenticatedCommandBase
    {
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
