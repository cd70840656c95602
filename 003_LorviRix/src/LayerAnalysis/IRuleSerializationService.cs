/*
 * Converts a LayeringRuleSet to and from JSON, and reads one from a file whose path is optional.
 */
using LorviRix.LayerAnalysis.Rules;

namespace LorviRix.LayerAnalysis
{
    public interface IRuleSerializationService
    {
        string SerializeRules(LayeringRuleSet rules);
        LayeringRuleSet DeserializeRules(string json);
        LayeringRuleSet ReadRulesFromFile(string filePath = null);
    }
}
