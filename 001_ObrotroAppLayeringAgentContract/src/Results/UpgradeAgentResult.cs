/*
 * Serializable reply to an agent upgrade; it declares no fields.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class UpgradeAgentResult : ResultBase
    {
    }
}
