/*
 * Serializable reply carrying an array of session descriptions, each with its identifier and
 * lifetimes.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class GetPowerShellSessionsResult : ResultBase
    {
        [DataMember]
        public PowerShellSessionInfo[] Sessions { get; set; }
    }
}
