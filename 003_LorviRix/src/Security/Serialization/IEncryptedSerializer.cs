/*
 * JSON serializer contract whose flags choose whether encrypted content is included when writing
 * and decrypted when reading.
 */
using Newtonsoft.Json;

namespace LorviRix.Security.Serialization
{
    public interface IEncryptedSerializer
    {
        string Serialize<T>(T value, bool includeEncrypted = true, JsonSerializerSettings settings = null);
        T Deserialize<T>(string value, bool decrypt = true, JsonSerializerSettings settings = null);
    }
}
