/*
 * Serializable reply to a registration; it declares no fields.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class RegisterManagementApplianceResult : ResultBase
    {
    }
}
