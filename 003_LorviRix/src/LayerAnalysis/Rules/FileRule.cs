/*
 * A file layering rule is violated when its directory exists and directly contains a file matching
 * the RuleValue pattern; subfolders are not searched.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;

namespace LorviRix.LayerAnalysis.Rules
{
	[JsonObject]
	public class FileRule : FileSystemLayeringRule
	{
		public FileRule()
			: base(LayeringRuleType.File)
		{
		}

		public override bool RuleViolated(LayeringRuleContext context)
		{
			var path = GetAbsolutePath(context);

			// A missing directory counts as no violation.
			if (context.FileService.DirectoryExists(path))
			{
				var matches = context.FileService.DirectoryGetFiles(path, RuleValue, System.IO.SearchOption.TopDirectoryOnly);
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
