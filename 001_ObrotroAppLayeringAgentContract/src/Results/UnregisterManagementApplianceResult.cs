/*
 * Serializable reply to an unregistration; it declares no fields.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class UnregisterManagementApplianceResult : ResultBase
    {
    }
}
