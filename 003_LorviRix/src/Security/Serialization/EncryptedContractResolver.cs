/*
 * Extends Json.NET's default contract resolver so that every property carrying EncryptedAttribute
 * is written and read through EncryptionConverter. Whether such a property is serialized or
 * deserialized at all depends on the ambient EncryptionContext, which is checked at the moment
 * each property is handled.
 */
using System;
using System.Reflection;
using LorviRix.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LorviRix.Security.Serialization
{
    public class EncryptedContractResolver : DefaultContractResolver
    {
        private readonly EncryptionConverter _encryptionConverter;
        private readonly IContextService<EncryptionContext> _contextService;

        internal EncryptedContractResolver() { }

        public EncryptedContractResolver(
            EncryptionConverter encryptionConverter, 
            IContextService<EncryptionContext> contextService)
        {
            _encryptionConverter = encryptionConverter;
            _contextService = contextService;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            if (member.GetCustomAttribute<EncryptedAttribute>() != null)
            {
                property.Converter = _encryptionConverter;
                // The predicates read the context on each call, so the contract that Json.NET
                // caches stays correct when the context changes between calls.
                property.ShouldDeserialize = IncludeEncryptedProperties;
                property.ShouldSerialize = IncludeEncryptedProperties;
            }

            return property;
        }

        private bool IncludeEncryptedProperties(object a)
        {
            // With no current context the result is false, so encrypted properties are skipped
            // entirely.
            return _contextService.Current?.IncludeEncrypted ?? false;
        }
    }
}
