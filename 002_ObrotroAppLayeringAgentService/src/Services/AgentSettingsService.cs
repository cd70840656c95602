/*
 * Reads and writes the agent's settings in two LocalMachine registry keys. One is the service
 * Parameters key, which holds the binding, port, base address override, and the registered ELM
 * entries with their addresses and hashed passcodes. The other is the software key, which holds
 * the agent ID, the last persisted version and the grace period. Every access goes through
 * AccessRegistry, which opens or creates the key, runs a delegate against a typed wrapper and
 * disposes the wrapper. So anything returned past the delegate must be materialized or detached
 * first. HostAddress and IsMyHostAddress combine DNS lookups with the first up, DNS-eligible,
 * non-loopback IPv4 address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using log4net;
using Microsoft.Win32;
using LorviRix;
using LorviRix.Base;
using LorviRix.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    public class AgentSettingsService : IAgentSettingsService, IAgentServiceMarker
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IRegistryRoot _registryRoot;
        /// <summary>
        /// Resolved once per instance, on the first read of AgentID.
        /// </summary>
        private readonly Lazy<Guid> _id;

        public AgentSettingsService(IRegistryRoot registryRoot)
        {
            _registryRoot = registryRoot;

            // Resolution order is the software key's value, then the system key's value copied
            // into the software key, then a new GUID stored in the software key; on a fresh
            // machine the third path runs and later instances read the stored GUID back.
            _id = new Lazy<Guid>(() => AccessSoftware(
                soft =>
                {
                    if (soft.AgentID != null)
                        return soft.AgentID.Value;

                    // Opens the system key while the software key is still open inside the outer
                    // delegate.
                    var agentId = AccessSystem(sys => sys.AgentID);
                    if (agentId != null)
                    {
                        soft.AgentID = agentId;
                        return agentId.Value;
                    }

                    agentId = Guid.NewGuid();
                    soft.AgentID = agentId;
                    return agentId.Value;
                }));
        }

        public WcfBindingType BindingType => AccessSystem(s => s.BindingType);
        public int ListeningPort => AccessSystem(s => s.ListeningPort);
        public string BaseAddressOverride => AccessSystem(s => s.BaseAddressOverride);
        public Guid AgentID => _id.Value;

        public string HostAddress
        {
            get
            {
                string hostname;
                try
                {
                    // An empty name resolves the local host; any failure is treated as having no
                    // name.
                    hostname = Dns.GetHostEntry(string.Empty).HostName;
                }
                catch (Exception)
                {
                    hostname = null;
                }
                // An empty or dotless name falls back to an IPv4 address literal, or to an empty
                // string when no interface qualifies.
                if (string.IsNullOrEmpty(hostname) || !hostname.Contains("."))
                {
                    var ipi = (from n in NetworkInterface.GetAllNetworkInterfaces()
                               where n.OperationalStatus == OperationalStatus.Up
                               from a in n.GetIPProperties().UnicastAddresses
                               where a.Address.AddressFamily == AddressFamily.InterNetwork
                               && a.IsDnsEligible && !a.Address.Equals(IPAddress.Loopback)
                               select a)
                               .FirstOrDefault();
                    hostname = ipi != null ? ipi.Address.ToString() : string.Empty;
                }
                return hostname;
            }
        }

        public IAgentElmInfo GetELMInfo(Guid id)
        {
            // Returns null for an unknown id; a found entry is detached so it stays usable after
            // the parent key is disposed.
            return AccessSystem(s => s.RegisteredELMs.TryGetValue(id.ToString(), out IAgentElmInfo info) ? Detach(info) : null);
        }

        public IAgentElmInfo CreateELMInfo(Guid id)
        {
            // Reads the entry through the indexer rather than TryGetValue, then detaches it before
            // the key closes.
            return AccessSystem(s => Detach(s.RegisteredELMs[id.ToString()]));
        }

        public void CreateUpdateCredentials(Guid id, string hashedPassword)
        {
            AccessSystem(s => s.RegisteredELMs[id.ToString()].HashedPasscode = hashedPassword);
        }

        public IEnumerable<KeyValuePair<Guid, IAgentElmInfo>> GetRegisteredELMs()
        {
            // Drops entries whose key is not a GUID or whose Address is empty; ToList runs the
            // query inside the delegate, while the key is still open.
            return AccessSystem(s => s.RegisteredELMs
                .Select(kvp => new { kvp, guid = TryParseGuid(kvp.Key) })
                .Where(a => a.guid != null && !string.IsNullOrEmpty(a.kvp.Value.Address))
                .Select(a => new KeyValuePair<Guid, IAgentElmInfo>(a.guid.Value ,Detach(a.kvp.Value)))
                .ToList());
        }

        public IEnumerable<KeyValuePair<Guid, string>> GetAllCredentials()
        {
            // Unlike GetRegisteredELMs, this keeps entries with no Address; only non-GUID keys are
            // dropped.
            return AccessSystem(s => s.RegisteredELMs
                .Select(kvp => new { kvp, guid = TryParseGuid(kvp.Key) })
                .Where(a => a.guid != null)
                .Select(a => new KeyValuePair<Guid, string>(a.guid.Value, a.kvp.Value.HashedPasscode))
                .ToList());
        }

        public void RemoveCredentials(Guid id)
        {
            Log.InfoFormat("RemoveCredentials called for: {0}", id);
            // The exception is logged and rethrown, so callers see the failure.
            AccessSystem(s =>
            {
                try
                {
                    s.RegisteredELMs.Remove(id.ToString());
                }
                catch (Exception e)
                {
                    Log.ErrorFormat("Attempted to RemoveCredentials: {0}, but got Exception {1}", id, e);
                    throw;
                }
                return true;
            });
        }

        public void RemoveMa(string address)
        {
            AccessSystem(s =>
            {
                // Matches addresses exactly; each match calls RemoveCredentials, which opens the
                // system key again, and its ShortName must parse as a GUID or the Guid constructor
                // throws.
                foreach (var registeredElm in s.RegisteredELMs)
                    if (!string.IsNullOrEmpty(registeredElm.Value.Address) && registeredElm.Value.Address == address)
                        RemoveCredentials(new Guid(((IWrappedRegKey)registeredElm.Value).ShortName));

                return true;
            });
        }

        /// <summary>
        /// Lets the LINQ queries skip non-GUID subkey names instead of throwing.
        /// </summary>
        private Guid? TryParseGuid(string value)
        {
            Guid parsed;
            if (Guid.TryParse(value, out parsed))
                return parsed;
            return null;
        }

        public bool IsMyHostAddress(string hostaddress)
        {
            if (!string.IsNullOrEmpty(hostaddress))
            {
                try
                {
                    // Uses the same filter as HostAddress, and only the first matching local
                    // address is compared with the IPv4 addresses the given host resolves to.
                    var ipi = (from n in NetworkInterface.GetAllNetworkInterfaces()
                               where n.OperationalStatus == OperationalStatus.Up
                               from a in n.GetIPProperties().UnicastAddresses
                               where a.Address.AddressFamily == AddressFamily.InterNetwork
                               && a.IsDnsEligible && !a.Address.Equals(IPAddress.Loopback)
                               select a)
                               .FirstOrDefault();

                    var myIpAddress = ipi != null ? ipi.Address : null;
                    var hostName = Dns.GetHostEntry(hostaddress);
                    if (myIpAddress != null && hostName.AddressList != null
                        && hostName.AddressList.Any(hostipaddr =>
                            (hostipaddr.AddressFamily == AddressFamily.InterNetwork)
                            && hostipaddr.Equals(myIpAddress)))
                        return true;
                }
                catch (Exception ex)
                {
                    Log.Warn("Exception while analyzing network info for host address: " + ex.Message);
                    Log.Debug(ex);
                }
            }

            return false;
        }

        public void PersistCurrentVersion()
        {
            // LastVersion reads this string back.
            AccessSoftware(s => s.CurrentVersion = PelbenorAssemblyVersion.Get().ToString());
        }

        public Version LastVersion
        {
            get
            {
                try
                {
                    // A missing or malformed stored value makes Version.Parse throw, which the
                    // catch turns into null.
                    return Version.Parse(AccessSoftware(s => s.CurrentVersion));
                }
                catch (Exception e)
                {
                    Log.InfoFormat("Couldn't parse CurrentVersion from registry.  {0}", e);
                    return null;
                }
            }
        }

        public DateTime? GraceEnd => AccessSoftware(s => s.GraceUntil);

        public void SetGracePeriod(DateTime endOfGrace)
        {
            AccessSoftware(s => s.GraceUntil = endOfGrace);
        }

        private T AccessSystem<T>(Func<IAgentSettings, T> func)
        {
            return AccessRegistry(@"SYSTEM\CurrentControlSet\services\Obrotro.AppLayering.Agent\Parameters", func);
        }

        private T AccessSoftware<T>(Func<IAgentSoftwareSettings, T> func)
        {
            return AccessRegistry(@"SOFTWARE\obrotro\AppLayering.Agent", func);
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it; the wrapper is disposed when the delegate
        /// returns, so delegates must not hand back live child keys or unevaluated queries.
        /// </summary>
        private TRet AccessRegistry<TInterface,TRet>(string path, Func<TInterface, TRet> func) where TInterface : class, IDisposable
        {
            using (var leaf = _registryRoot.LocalMachine.CreateSubKey(path, RegistryKeyPermissionCheck.Default).As<TInterface>(true))
            {
                return func.Invoke(leaf);
            }
        }

        // Since we will destroy the parent, make sure we detach child values who we will keep using!
        private TInterface Detach<TInterface>(TInterface key) where TInterface : IDisposable
        {
            ((IWrappedRegKey)key).DetachFromParent();
            return key;
        }
    }
}
