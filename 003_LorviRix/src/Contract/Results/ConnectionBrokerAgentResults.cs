using System;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Enum for AgentType
    /// Note that CBD does not check agent type, but checks the
    /// assembly version instead.
    /// </summary>
    public enum AgentType
    {
        Invalid,
        Broker,
        HyperV
    }

    /// <summary>
    /// NotInitted is the default value, before any check has run.
    /// </summary>
    public enum AgentUpgradeable
    {
        NotInitted,
        NotImplemented,
        UpToLatest,
        CanBeUpgraded,
        NoUpgradeAvailable,
        Custom,
        RequiresUpgrade,
    }
}
