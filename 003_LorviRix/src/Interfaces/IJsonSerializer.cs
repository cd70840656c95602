/*
 * Newtonsoft JsonSerializer members behind an interface, marked with a Duck attribute that names
 * JsonSerializer. A factory builds serializers through plain or default creation, each with or
 * without JsonSerializerSettings.
 */
using System.IO;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping;


namespace LorviRix.Interfaces
{
    [Duck(typeof(JsonSerializer))]
    public interface IJsonSerializer
    {
        void Serialize(TextWriter textWriter, object value);

        void Serialize(TextWriter textWriter, object value, System.Type objectType);

        object Deserialize(TextReader reader, System.Type objectType);

        StreamingContext Context { get; set; }
        Formatting Formatting { get; set; }
    }

    public interface IJsonSerializerFactory
    {
        IJsonSerializer Create();

        IJsonSerializer Create(JsonSerializerSettings settings);

        IJsonSerializer CreateDefault();

        IJsonSerializer CreateDefault(JsonSerializerSettings settings);
    }
}
