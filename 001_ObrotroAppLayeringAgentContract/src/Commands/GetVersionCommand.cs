/*
 * Serializable request for the agent version; it adds no fields.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class GetVersionCommand : AuthenticatedCommandBase
    {
    }
}
