/*
 * Serializable request with a VM Guid, an address and a flag asking for a credential update, sent
 * to refresh management appliance details.
 */
using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class UpdateMAInfoCommand : AuthenticatedCommandBase
    {
        [DataMember]
        public Guid VmId { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public bool RequestCredentialUpdate { get; set; }
    }
}
