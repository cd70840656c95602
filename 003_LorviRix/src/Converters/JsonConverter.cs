/*
 * Converts instances of a reference type T to and from JSON strings with Json.NET; string is the
 * only source and destination type accepted.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Newtonsoft.Json;

namespace LorviRix.Converters
{
    /// <summary>
    /// A TypeConverter that serializes and deserializes class types as JSON strings.
    /// </summary>
    public class JsonConverter<T> : TypeConverter where T : class
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof (string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof (string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Null passes through as null in both directions.
            if (value == null)
            {
                return null;
            }
            var text = value as string;
            if (text == null)
            {
                // Any non-string input, such as a number, is refused with the standard conversion
                // exception.
                throw GetConvertFromException(value);
            }
            // Json.NET turns the text "null" into a null T as well.
            return JsonConvert.DeserializeObject<T>(text);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The destination is checked before null, so a null value with a non-string
            // destination still throws.
            if (destinationType != typeof (string))
            {
                throw GetConvertToException(value, destinationType);
            }
            if (value == null)
            {
                return null;
            }
            var toSerialize = value as T;
            // A value that is not a T is refused rather than serialized.
            if (toSerialize == null)
            {
                throw GetConvertToException(value, destinationType);
            }
            return JsonConvert.SerializeObject(toSerialize);
        }
    }
}
