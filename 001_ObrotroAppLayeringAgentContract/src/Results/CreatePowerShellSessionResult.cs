/*
 * Serializable reply carrying the identifier of the newly created PowerShell session.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class CreatePowerShellSessionResult : ResultBase
    {
        [DataMember]
        public string SessionId { get; set; }
    }
}
