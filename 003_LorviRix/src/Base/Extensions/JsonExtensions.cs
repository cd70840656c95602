using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LorviRix.Base.Extensions
{
    public static class JsonExtensions
    {
        /// <summary>
        /// A copy of the settings in which every value that other sets (differs from the default)
        /// wins, with the converters of both. Null settings give other.
        /// </summary>
        public static JsonSerializerSettings Merge(this JsonSerializerSettings settings, JsonSerializerSettings other)
        {
            if (settings == null)
            {
                return other;
            }

            var defaults = new JsonSerializerSettings();
            var merged = new JsonSerializerSettings();
            foreach (var property in typeof(JsonSerializerSettings).GetProperties().Where(p => p.CanRead && p.CanWrite && p.Name != nameof(JsonSerializerSettings.Converters)))
            {
                var value = property.GetValue(other);
                property.SetValue(merged, Equals(value, property.GetValue(defaults)) ? property.GetValue(settings) : value);
            }
            merged.Converters = settings.Converters.Concat(other.Converters).ToList();
            return merged;
        }

        /// <summary>
        /// A copy of the token with the other token merged into it. A token that is not a
        /// container (or null) is replaced by the other.
        /// </summary>
        public static JToken Merge(this JToken token, JToken other)
        {
            var container = token as JContainer;
            if (container == null)
            {
                return other;
            }

            var merged = (JContainer)container.DeepClone();
            merged.Merge(other);
            return merged;
        }
    }
}
