/*
 * Defines the rule model: a set of named rules, each checked against a file service, path service
 * and volume prefix passed in a context.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using log4net;

namespace LorviRix.LayerAnalysis.Rules
{
	public class LayeringRuleContext
	{
		public Interfaces.IFileService FileService { get; set; }
		/// <summary>
		/// Prepended to every file system rule path before checking.
		/// </summary>
		public string VolumePathPrefix { get; set; }
		public IPathService PathService { get; set; }
	}

	public class LayeringRuleSet
	{
		public string Version { get; set; }
		public  System.Collections.Generic.List<LayeringRule> Rules { get;set;}
	}

	public abstract class LayeringRule : ILayeringRule
	{
		public string RuleName { get; set; }
		public string Comment { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public LayeringViolationSeverity Severity { get; set; }

		#region rule definition
		public string RulePath { get; set; }
		public string RuleValue { get; set; }
		public string AllowedValues { get; set; }

		#endregion

		public bool RuleFailed { get; set; }

		/// <summary>
		/// Set only by the subclass constructor. It is written and read as an enum name, and the
		/// converter uses it to pick the subclass.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public LayeringRuleType RuleType { get; private set; }


		protected LayeringRule(LayeringRuleType type)
		{
			RuleType = type;
		}
		/// <summary>
		/// Returns true when the rule's condition is found on the volume.
		/// </summary>
		public abstract bool RuleViolated(LayeringRuleContext context);

		public override string ToString()
		{
			return $"[name {RuleName}, severity {Severity}, path {RulePath}, value {RuleValue}, allowedValues {AllowedValues}]";
		}
	}
}
