/*
 * Serializes and deserializes through Json.NET with the encrypted contract resolver, first setting
 * an EncryptionContext for the duration of the call. Serialize either includes encrypted
 * properties or omits them. Deserialize always includes encrypted properties and lets the caller
 * choose whether their values are decrypted or kept as ciphertext. The caller's settings are
 * merged with settings that use TypeNameHandling.Auto.
 */
using LorviRix.Base.Extensions;
using LorviRix.Interfaces;
using Newtonsoft.Json;

namespace LorviRix.Security.Serialization
{
    public class EncryptedSerializer : IEncryptedSerializer
    {
        private readonly IContextService<EncryptionContext> _contextService;
        private readonly IJsonConvert _jsonConvert;
        private readonly JsonSerializerSettings _settings;

        public EncryptedSerializer(
            EncryptedContractResolver contractResolver,
            IContextService<EncryptionContext> contextService,
            IJsonConvert jsonConvert
        )
        {
            _contextService = contextService;
            _jsonConvert = jsonConvert;
            _settings = new JsonSerializerSettings
            {
                ContractResolver = contractResolver,
                TypeNameHandling = TypeNameHandling.Auto
            };
        }

        public string Serialize<T>(T value, bool includeEncrypted = true, JsonSerializerSettings settings = null)
        {
            // The context is set within a using block so that it covers only this serialization
            // call.
            using (_contextService.Set(new EncryptionContext { IncludeEncrypted = includeEncrypted }))
            {
                // Passing typeof(T) makes T the declared root type, so a value of a derived type
                // gets a $type field at the root.
                return _jsonConvert.SerializeObject(value, typeof(T), settings.Merge(_settings));
            }
        }

        public T Deserialize<T>(string value, bool decrypt = true, JsonSerializerSettings settings = null)
        {
            // Decrypt set to false still reads encrypted properties, but leaves their text as
            // stored.
            using (_contextService.Set(new EncryptionContext{ IncludeEncrypted = true, Decrypt = decrypt}))
            {
                return _jsonConvert.DeserializeObject<T>(value, settings.Merge(_settings));
            }
        }
    }
}
