/*
 * Serializable reply to a session destroy; it adds no data members of its own.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class DestroyPowerShellSessionResult : ResultBase
    {
        public DestroyPowerShellSessionResult()
        {
        }
    }
}
