/*
 * Serializable request listing PowerShell sessions; it declares no fields of its own.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Commands;

namespace Obrotro.AppLayering.Agent.Contract.Commands
{
    [DataContract]
    public class GetPowerShellSessionsCommand : AuthenticatedCommandBase
    {
    }
}
