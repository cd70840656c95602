/*
 * Instance wrapper for Newtonsoft serialization: serialize with settings, optionally with a
 * declared type, and deserialize to T with or without settings.
 */
using Newtonsoft.Json;

namespace LorviRix.Interfaces
{
    public interface IJsonConvert
    {
        string SerializeObject(object value, JsonSerializerSettings settings);

        string SerializeObject(object value, System.Type type, JsonSerializerSettings settings);

        T DeserializeObject<T>(string value);

        T DeserializeObject<T>(string value, JsonSerializerSettings settings);
    }
}
