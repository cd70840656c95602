/*
 * Maps agent feature sets to the features they add, through an attribute on each member:
 * FourDotZero adds Start, and Traken adds GatherLogs.
 */
using System;
using LorviRix.Contract.Attributes;

namespace LorviRix.Contract.FeatureSets
{
    public enum AgentFeature
    {
        // ReSharper disable once InconsistentNaming
        Start,
        GatherLogs,
    }

    [Serializable]
    public enum AgentFeatureSet
    {
        [AddAgentSupportFor(AgentFeature.Start)] FourDotZero,
        [AddAgentSupportFor(AgentFeature.GatherLogs)] Traken,
    }
}
