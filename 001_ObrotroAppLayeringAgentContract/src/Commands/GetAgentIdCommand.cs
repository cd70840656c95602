/*
 * Serializable request for the agent identifier; it adds no fields.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class GetAgentIdCommand : AuthenticatedCommandBase
    {
    }
}
