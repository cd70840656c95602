/*
 * Kinds of layering rule target; InvalidValue is 0, so it is the default value.
 */
namespace LorviRix.LayerAnalysis.Rules
{
    public enum LayeringRuleType
    {
        InvalidValue,
        Directory,
        File,
        Key,
        Value,
        SubDirectory
    }
}
