/*
 * Serializable reply to a management appliance update, carrying the agent identifier as a Guid.
 */
using System;
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class UpdateMAInfoResult : ResultBase
    {
        [DataMember]
        public Guid AgentID { get; set; }
    }
}
