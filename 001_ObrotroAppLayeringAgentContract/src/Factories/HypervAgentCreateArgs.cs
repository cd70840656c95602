/*
 * Connection details for one agent: Port and CloudControllerId are nullable because CreateFor adds
 * their keys only when they are set.
 */
namespace Obrotro.AppLayering.Agent.Contract.Factories
{
    public class HypervAgentCreateArgs
    {
        public string Server { get; set; }
        public int? Port { get; set; }
        public long? CloudControllerId { get; set; }
        
        public string Username { get; set; }
        public string Passcode { get; set; }
    }
}
