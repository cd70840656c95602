namespace Obrotro.AppLayering.Agent.Contract.Interfaces
{
    using System;

    /// <summary>
    /// Defines interafce for agent persistent data.
    /// </summary>
    public interface IAgentSoftwareSettings : IDisposable
    {
        /// <summary>
        /// Gets or sets the global agent id.
        /// </summary>
        Guid? AgentID { get; set; }

        /// <summary>
        /// Gets or sets the agent version.
        /// </summary>
        string CurrentVersion { get; set; }

        /// <summary>
        /// Gets or sets the agent Grace period (UTC).
        /// </summary>
        DateTime? GraceUntil { get; set; }
    }
}
