/*
 * A base class whose JSON properties with no matching member are kept in ExtensionData.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LorviRix.Base
{
    public class ExtendableJsonObject
    {
        [JsonExtensionData]
        public JObject ExtensionData { get; set; }
    }
}
