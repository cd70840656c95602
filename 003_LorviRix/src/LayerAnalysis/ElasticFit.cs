/*
 * Enums for layering analysis: overall fit as Poor or Good, and violation severity from None to
 * High, each value tied to a resource key.
 */
using LorviRix.Base.Attributes;

namespace LorviRix.LayerAnalysis
{
    public enum ElasticLayerability
    {
        [Description(ResourceKey = "ElasticFitPoor")]
        Poor,

        [Description(ResourceKey = "ElasticFitGood")]
        Good
    }

    /// <summary>
    /// Values are declared in ascending order, so their implicit numbers 0 to 3 rank the severity.
    /// </summary>
    public enum LayeringViolationSeverity
    {
        [Description(ResourceKey = "ElasticFitRuleSeverityLow")]
        None,

        [Description(ResourceKey = "ElasticFitRuleSeverityLow")]
        Low,

        [Description(ResourceKey = "ElasticFitRuleSeverityMedium")]
        Medium,

        [Description(ResourceKey = "ElasticFitRuleSeverityHigh")]
        High
    }
}
