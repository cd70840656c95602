namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Defines the agent settings.
    /// </summary>
    public interface IAgentSettings : IAgentSoftwareSettings
    {
        /// <summary>
        /// Gets the type of Wcf binding to use.
        /// </summary>
        [DefaultValue(WcfBindingType.WebHttpsBinding)]
        WcfBindingType BindingType { get; }

        /// <summary>
        /// Gets the port for the agent to listen on.
        /// </summary>
        [DefaultValue(8016)]
        int ListeningPort { get; }

        /// <summary>
        /// Gets the base address for override.
        /// </summary>
        [DefaultValue("")]
        string BaseAddressOverride { get; }

        /// <summary>
        /// Gets a list of the registered ELMs for the hosting agent.
        /// </summary>
        IDictionary<string, IAgentElmInfo> RegisteredELMs { get; }
    }
}
