/*
 * Serializable request naming, by SessionId, the PowerShell session to destroy.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class DestroyPowerShellSessionCommand : AuthenticatedCommandBase
    {
        [DataMember]
        public string SessionId { get; set; }
    }
}
