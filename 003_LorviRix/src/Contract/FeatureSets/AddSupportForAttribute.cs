/*
 * Two attributes placed on feature-set enum fields list the features that set adds, one for
 * Feature and one for AgentFeature. Both expose the list through IAddSupportFor; with no arguments
 * the list is an empty array.
 */
using System;

namespace LorviRix.Contract.FeatureSets
{
    internal class AddAgentSupportForAttribute : Attribute, IAddSupportFor<AgentFeature>
    {
        public AgentFeature[] AddedSupportFor { get; private set; }

        public AddAgentSupportForAttribute(params AgentFeature[] addedSupportFor)
        {
            AddedSupportFor = addedSupportFor;
        }
    }
    internal class AddSupportForAttribute : Attribute, IAddSupportFor<Feature>
    {
        public Feature[] AddedSupportFor { get; private set; }

        public AddSupportForAttribute(params Feature[] addedSupportFor)
        {
            AddedSupportFor = addedSupportFor;
        }
    }
}
