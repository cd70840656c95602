/*
 * Base for registry layering rules.
 */
using System.Collections.Generic;
using log4net;

namespace LorviRix.LayerAnalysis.Rules
{
	public abstract class RegistryLayeringRule : LayeringRule
	{
		protected RegistryLayeringRule(LayeringRuleType type)
			: base(type)
		{
		}

		/// <summary>
		/// Rewrites hive abbreviations, consuming the leading backslash: \HKLM\Software becomes
		/// REGISTRY\MACHINE\Software, and \HKU\x becomes REGISTRY\USER\x.
		/// </summary>
		public static string FixUpUepHivePath(string path)
		{
			var ret = path.Replace(@"\HKLM", @"REGISTRY\MACHINE");
			ret = ret.Replace(@"\HKU", @"REGISTRY\USER");
			return ret;
		}

		protected IEnumerable<string> GetPathsToCheck(LayeringRuleContext context)
		{
			return new List<string>();
		}
	}
}
