/*
 * Serializable reply carrying the output of the invoked script as a single string.
 */
using System.Runtime.Serialization;
using LorviRix.Contract.Results;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class InvokePowerShellScriptResult : ResultBase
    {
        [DataMember]
        public string Result { get; set; }
    }
}
