/*
 * A layering rule with descriptive fields, a failure flag and a RuleViolated check against a
 * LayeringRuleContext.
 */
using LorviRix.LayerAnalysis.Rules;

namespace LorviRix.LayerAnalysis
{
    public interface ILayeringRule
    {
        string RuleName { get; }
        string Comment { get; }
        LayeringViolationSeverity Severity { get; }
        string RulePath { get; }
        string RuleValue { get; }
        bool RuleFailed { get; }

        bool RuleViolated(LayeringRuleContext context);
    }
}
