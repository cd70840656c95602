/*
 * Security error category that carries the agent's host name, serialized as a data member and
 * tagged as message argument 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// User security errors.
    /// </summary>
    [Serializable, DataContract]
    public class AgentAuthenticationCategory : SecurityCategory
    {
        [DataMember, MessageArgument(0)]
        public string HostName { get; set; }
    }
}
