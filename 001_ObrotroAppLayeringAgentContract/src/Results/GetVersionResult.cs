/*
 * Serializable reply with the agent version, held in a public field and not a property.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class GetVersionResult : ResultBase
    {
        [DataMember]
        public string Version;
    }
}
