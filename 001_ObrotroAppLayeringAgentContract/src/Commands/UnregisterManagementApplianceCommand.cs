/*
 * Serializable request naming, by address, the management appliance to unregister.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class UnregisterManagementApplianceCommand : AuthenticatedCommandBase
    {
        [DataMember]
        public string Address { get; set; }
    }
}
