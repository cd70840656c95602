/*
 * Describes one PowerShell session: its identifier, the idle lifetime it started with and the
 * lifetime it has left, both in seconds.
 */
using System.Runtime.Serialization;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    [DataContract]
    public class PowerShellSessionInfo
    {
        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public long InitialIdleTimeToLiveSeconds { get; set; }

        [DataMember]
        public long RemainingTimeToLiveSeconds { get; set; }
    }
}
