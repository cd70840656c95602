/*
 * Serializable reply carrying the agent identifier as a Guid, the same type that
 * UpdateMAInfoResult returns.
 */
using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class GetAgentIdResult : ResultBase
    {
        [DataMember]
        public Guid AgentID { get; set; }
    }
}
