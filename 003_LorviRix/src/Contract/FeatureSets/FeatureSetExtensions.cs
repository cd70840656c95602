/*
 * For each feature, finds the earliest feature set that supports it. It reads attributes on the
 * feature-set enum fields once, during type initialization, and answers support queries by
 * comparing enum values. Server features use FeatureSet with AddSupportForAttribute and agent
 * features use AgentFeatureSet with AddAgentSupportForAttribute. Each pair has its own sorted
 * value list, lookup table and query methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorviRix.Base.Extensions;

namespace LorviRix.Contract.FeatureSets
{
    public static class FeatureSetExtensions
    {
        /// <summary>
        /// Static fields are initialized in textual order, so these sorted lists must stay above
        /// the tables built from them.
        /// </summary>
        private static readonly IList<FeatureSet> FeatureSetEnumValues =
            EnumExtensions.GetValues<FeatureSet>().OrderBy(s => (int) s).ToList();

        private static readonly IList<AgentFeatureSet> AgentFeatureSetEnumValues =
            EnumExtensions.GetValues<AgentFeatureSet>().OrderBy(s => (int) s).ToList();

        private static readonly IDictionary<Feature, FeatureSet> MinimumFeatureSetForFeature =
            ComputeMinimumFeatureSetForFeature<AddSupportForAttribute, Feature, FeatureSet>(FeatureSetEnumValues);

        private static readonly IDictionary<AgentFeature, AgentFeatureSet> MinimumAgentFeatureSetForFeature =
            ComputeMinimumFeatureSetForFeature<AddAgentSupportForAttribute, AgentFeature, AgentFeatureSet>(
                AgentFeatureSetEnumValues);

        /// <summary>
        /// Walks the sets in ascending order and records, for each feature, the set that lists it.
        /// Dictionary.Add throws if two sets list the same feature, which makes type initialization
        /// of this class fail.
        /// </summary>
        private static Dictionary<TFeature, TFeatureSet>
            ComputeMinimumFeatureSetForFeature<TAttribute, TFeature, TFeatureSet>(IList<TFeatureSet> enumValues)
            where TAttribute : Attribute, IAddSupportFor<TFeature>
        {
            var featureSetIdByFeature = new Dictionary<TFeature, TFeatureSet>();

            foreach (var featureSet in enumValues)
            {
                var features = FeaturesAdded<TAttribute, TFeature, TFeatureSet>(featureSet);
                foreach (var feature in features)
                {
                    featureSetIdByFeature.Add(feature, featureSet);
                }
            }

            return featureSetIdByFeature;
        }

        /// <summary>
        /// A feature added on the set with value 3 is supported by sets 3 and 5 but not by set 2.
        /// </summary>
        public static bool SupportsFeature(this FeatureSet featureSet, Feature feature)
        {
            return featureSet >= feature.MinimumFeatureSet();
        }

        public static bool SupportsFeature(this AgentFeatureSet featureSet, AgentFeature feature)
        {
            return featureSet >= feature.MinimumFeatureSet();
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a feature that no set lists.
        /// </summary>
        public static FeatureSet MinimumFeatureSet(this Feature feature)
        {
            return MinimumFeatureSetForFeature[feature];
        }

        public static AgentFeatureSet MinimumFeatureSet(this AgentFeature feature)
        {
            return MinimumAgentFeatureSetForFeature[feature];
        }

        public static FeatureSet Latest()
        {
            // Returns the set with the largest value; First throws if the enum has no values.
            return FeatureSetEnumValues.OrderByDescending(s => (int) s).First();
        }

        public static AgentFeatureSet LatestAgent()
        {
            return AgentFeatureSetEnumValues.OrderByDescending(s => (int) s).First();
        }

        private static IEnumerable<TFeature> FeaturesAdded<TAttribute, TFeature, TFeatureSet>(TFeatureSet featureSet)
            where TAttribute : Attribute, IAddSupportFor<TFeature>
        {
            // Finds the enum field by name and reads its attribute; a set without the attribute
            // adds no features.
            var addSupportForAttribute =
                (TAttribute) typeof(TFeatureSet).GetField(Enum.GetName(typeof(TFeatureSet), featureSet))
                    .GetCustomAttribute(typeof(TAttribute));

            return addSupportForAttribute?.AddedSupportFor ?? Enumerable.Empty<TFeature>();
        }


        /// <summary>
        /// With supportsFeature false, it returns the items whose feature set lacks the feature.
        /// </summary>
        public static IEnumerable<IHasFeatureSet<FeatureSet>> FilterByFeatureSupported(this Feature feature, IEnumerable<IHasFeatureSet<FeatureSet>> allItems, bool supportsFeature = true)
        {
            return allItems.Where(f => supportsFeature == f.FeatureSet.SupportsFeature(feature));
        }
        public static IEnumerable<IHasFeatureSet<AgentFeatureSet>> FilterByFeatureSupported(this AgentFeature feature, IEnumerable<IHasFeatureSet<AgentFeatureSet>> allItems, bool supportsFeature = true)
        {
            return allItems.Where(f => supportsFeature == f.FeatureSet.SupportsFeature(feature));
        }
    }
}
