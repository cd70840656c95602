/*
 * Converts a marked property's value to invariant text, encrypts it and writes the result as a
 * JSON string. On reading, it turns that string back into the target type, decrypting it first
 * only when the current EncryptionContext asks for it. Any type whose TypeDescriptor converter can
 * go both to and from string can be handled.
 */
using System;
using System.ComponentModel;
using LorviRix.Interfaces;
using Newtonsoft.Json;
using LorviRix.Security.Interfaces;

namespace LorviRix.Security.Serialization
{
    public class EncryptionConverter : JsonConverter
    {
        private readonly IEncryptionProvider _encryptionProvider;
        private readonly IContextService<EncryptionContext> _context;

        public EncryptionConverter(
            IEncryptionProvider encryptionProvider, 
            IContextService<EncryptionContext> context)
        {
            _encryptionProvider = encryptionProvider;
            _context = context;
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Example: an int 42 becomes "42", and the provider's JSON envelope is then written as
            // one string value.
            var clear = TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
            string encryptedText = _encryptionProvider.Encrypt(clear);
            writer.WriteValue(encryptedText);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null stays null without decryption.
            if (reader.TokenType == JsonToken.Null)
                return null;

            if (reader.TokenType != JsonToken.String)
            {
                throw new FormatException(
                    $"Unexpected token type {reader.TokenType} reading {nameof(EncryptionConverter)}");
            }
            string text = (string)reader.Value;
            // An empty or whitespace-only string yields null instead of being handed to the
            // provider.
            if (!String.IsNullOrWhiteSpace(text))
            {
                // With no context or Decrypt false, the stored text goes to the type converter
                // unchanged.
                string clear = _context.Current?.Decrypt ?? false ? _encryptionProvider.Decrypt(text) : text;
                return TypeDescriptor.GetConverter(objectType).ConvertFromInvariantString(clear);
            }

            return null;
        }

        public override bool CanConvert(Type objectType)
        {
            var t = TypeDescriptor.GetConverter(objectType);
            return t.CanConvertTo(typeof(string)) && t.CanConvertFrom(typeof(string));
        }
    }
}
