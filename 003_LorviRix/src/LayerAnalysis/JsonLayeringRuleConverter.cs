/*
 * Reads polymorphic layering rules from JSON. The whole object is loaded first, its RuleType value
 * picks the concrete LayeringRule subclass, and Json.NET then fills that instance's properties
 * from the same loaded object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LorviRix.Base;
using LorviRix.LayerAnalysis.Rules;

namespace LorviRix.LayerAnalysis
{
	public abstract class JsonCreationConverter<T> : JsonConverter
	{
		protected abstract T Create(Type objectType, JObject jsonObject);

		public override bool CanConvert(Type objectType)
		{
			return typeof(T).IsAssignableFrom(objectType);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			var jsonObject = JObject.Load(reader);
			var target = Create(objectType, jsonObject);
			serializer.Populate(jsonObject.CreateReader(), target);
			return target;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
	}

	public class JsonLayeringRuleConverter : JsonCreationConverter<LayeringRule>
	{
		#region members

		/// <summary>
		/// Built once by instantiating every concrete LayeringRule in the assembly and keying it by
		/// its RuleType name, e.g. "File" maps to FileRule. Each such type needs a public
		/// parameterless constructor and a distinct RuleType, or type initialization fails.
		/// </summary>
		private static readonly Dictionary<string, Type> TypeMap =
				typeof (LayeringRule).Assembly.GetTypes()
					.Where(t => !t.IsAbstract && typeof (LayeringRule).IsAssignableFrom(t))
					.ToDictionary(t => ((LayeringRule)Activator.CreateInstance(t)).RuleType.ToString());

		protected override LayeringRule Create(Type objectType, JObject jsonObject)
		{
			var propertyName = ExpressionUtil.MemberInfo<LayeringRule>(r => r.RuleType).Name;

			
			// A missing RuleType key becomes an empty string, which matches no enum name; the
			// lookup is case-sensitive.
			var ruleTypeStr = jsonObject[propertyName]?.Value<string>() ?? "";

			Type type;
			if (!TypeMap.TryGetValue(ruleTypeStr, out type))
			{
				return null;
			}

			return (LayeringRule) Activator.CreateInstance(type);
		}

		#endregion
	}
}
