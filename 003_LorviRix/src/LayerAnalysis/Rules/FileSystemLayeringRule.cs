/*
 * Base for file system rules; it maps a rule path onto the mounted volume.
 */
using log4net;
using System.Reflection;
using System.IO;
using System;

namespace LorviRix.LayerAnalysis.Rules
{
	public abstract class FileSystemLayeringRule : LayeringRule
	{
		private readonly static ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		protected FileSystemLayeringRule(LayeringRuleType type)
			: base(type)
		{
		}

		protected string GetAbsolutePath(LayeringRuleContext context)
		{
			// Leading slashes are trimmed so Path.Combine keeps the prefix. For example, "/mnt/v"
			// and "\Windows\Temp" give "/mnt/v/Windows/Temp" where the separator is '/'.
			var path = Path.Combine(context.VolumePathPrefix, RulePath.TrimStart(new[] { '\\', '/' }));
			var newPath = path.Replace('\\', Path.DirectorySeparatorChar);
			Log.InfoFormat(@"GetAbsolutePath {0}, Sep {1} Alt {2}", newPath, Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return newPath;
		}
	}
}
