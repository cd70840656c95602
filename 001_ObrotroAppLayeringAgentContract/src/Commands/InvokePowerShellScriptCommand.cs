/*
 * Serializable request to run Script in the session named by SessionId, with an optional nullable
 * depth for result objects.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class InvokePowerShellScriptCommand : AuthenticatedCommandBase
    {
        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public string Script { get; set; }

        [DataMember]
        public int? ResultObjectDepth { get; set; }
    }
}
