/*
 * Defines the registry value kind of layering rule, which the converter picks when RuleType reads
 * Value.
 */
using Newtonsoft.Json;

namespace LorviRix.LayerAnalysis.Rules
{
	[JsonObject]
	public class RegistryValueRule : RegistryLayeringRule
	{
		public RegistryValueRule()
			: base(LayeringRuleType.Value)
		{
		}

		public override bool RuleViolated(LayeringRuleContext context)
		{
			return false;
		}
	}
}
