/*
 * Converts layering rule sets between JSON text and objects, reading either from a given file or
 * from a fixed default path.
 */
using Newtonsoft.Json;
using LorviRix.LayerAnalysis.Rules;
using System.IO;

namespace LorviRix.LayerAnalysis
{
	public class RuleSerializationService : IRuleSerializationService
	{
		private readonly string _defaultRulesFile;
		

		public RuleSerializationService(string defaultRulesFile= "/usr/local/unitools/LayeringRules.json")
		{
			_defaultRulesFile = defaultRulesFile;
		}

		public LayeringRuleSet DeserializeRules(string json)
		{
			// The converter turns each Rules element into the subclass named by its RuleType.
			var ret = JsonConvert.DeserializeObject<LayeringRuleSet>(json,new JsonLayeringRuleConverter());
			return ret;
		}

		public LayeringRuleSet ReadRulesFromFile(string filePath = null)
		{
			var json = File.ReadAllText(filePath ?? _defaultRulesFile);
			return DeserializeRules(json);
		}

		public string SerializeRules(LayeringRuleSet rules)
		{
			// No $type entries are written. RuleType goes out as its enum name, which is what the
			// reading converter keys on.
			var json = JsonConvert.SerializeObject(rules, Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.None,
			});
			return json;
		}
	}
}
