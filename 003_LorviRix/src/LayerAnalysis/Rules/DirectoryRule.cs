/*
 * A directory layering rule is violated when its wildcard path expands to at least one existing
 * directory under the volume.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using Newtonsoft.Json;
using LorviRix.Base;
using LorviRix.Handlers.Exceptions;
using LorviRix.Interfaces;
using log4net;

namespace LorviRix.LayerAnalysis.Rules
{
	[JsonObject]
	public class DirectoryRule : FileSystemLayeringRule
	{
		public DirectoryRule()
			: base(LayeringRuleType.Directory)
		{
		}

		public override bool RuleViolated(LayeringRuleContext context)
		{
			// Children are directory names only, so wildcards match folders. The final filter
			// drops paths built from plain segments that do not exist.
			var expanded = context.PathService.ExpandWildcards(GetAbsolutePath(context), path =>
			{
				return context.FileService.DirectoryExists(path)
					? context.FileService.GetDirectories(path).Select(Path.GetFileName)
					: Enumerable.Empty<string>();
			}).Where(path => context.FileService.DirectoryExists(path));
			return expanded.Any();

		}
	}
}
