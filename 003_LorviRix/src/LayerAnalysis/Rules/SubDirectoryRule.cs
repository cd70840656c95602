/*
 * A subdirectory layering rule is violated when its directory exists and directly holds a
 * subdirectory whose name matches the RuleValue pattern.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;

namespace LorviRix.LayerAnalysis.Rules
{
	[JsonObject]
	[ExcludeFromCodeCoverage]
	public class SubDirectoryRule : FileSystemLayeringRule
	{
		public SubDirectoryRule()
			: base(LayeringRuleType.SubDirectory)
		{
		}

		public override bool RuleViolated(LayeringRuleContext context)
		{
			var path = GetAbsolutePath(context);

			if (context.FileService.DirectoryExists(path))
			{
				// With TopDirectoryOnly, deeper levels are not searched; a missing parent means no
				// violation.
				var matches = context.FileService.GetDirectories(path, RuleValue, System.IO.SearchOption.TopDirectoryOnly);
				if (matches.Any())
				{
					// this rule is violated
					return true;
				}
			}
			return false;
		}
	}
}
