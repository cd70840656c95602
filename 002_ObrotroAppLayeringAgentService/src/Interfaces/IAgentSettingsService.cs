/*
 * Declares the agent's settings: WCF binding, port, base address override, host address, agent ID
 * and last version. It also covers lookup, creation and listing of ELM entries keyed by Guid, and
 * storing credentials as hashed passwords keyed by Guid.
 */
namespace Obrotro.AppLayering.Agent.Service.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Obrotro.AppLayering.Agent.Contract.Interfaces;

    public interface IAgentSettingsService : IAgentServiceMarker
    {
        WcfBindingType BindingType { get; }

        int ListeningPort { get; }

        string BaseAddressOverride { get; }

        Guid AgentID { get; }

        string HostAddress { get; }

        IAgentElmInfo GetELMInfo(Guid id);

        IAgentElmInfo CreateELMInfo(Guid id);

        IEnumerable<KeyValuePair<Guid, IAgentElmInfo>> GetRegisteredELMs();

        /// <summary>
        /// Takes a password that is already hashed.
        /// </summary>
        void CreateUpdateCredentials(Guid id, string hashedPassword);

        IEnumerable<KeyValuePair<Guid, string>> GetAllCredentials();

        void RemoveCredentials(Guid id);

        void RemoveMa(string address);

        bool IsMyHostAddress(string hostaddress);

        Version LastVersion { get; }
    }
}
