/*
 * Defines the registry key kind of layering rule, which the converter picks when RuleType reads
 * Key.
 */
using Newtonsoft.Json;

namespace LorviRix.LayerAnalysis.Rules
{
	[JsonObject]
	public class RegistryKeyRule : RegistryLayeringRule
	{
		public RegistryKeyRule()
			: base(LayeringRuleType.Key)
		{
		}

		public override bool RuleViolated(LayeringRuleContext context)
		{
			return false;
		}
	}
}
