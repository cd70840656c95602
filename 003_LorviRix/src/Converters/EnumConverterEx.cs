/*
 * Extends the framework enum converter to accept integral values, which become the enum member
 * with that number, and to work when handed a nullable enum type.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using LorviRix.Base.Extensions;

namespace LorviRix.Converters
{
    // same as EnumConverter but will convert numeric types
    public class EnumConverterEx : EnumConverter
    {
        /// <summary>
        /// A Nullable&lt;T&gt; type is unwrapped to T before reaching the base, so EnumType is
        /// always the enum itself.
        /// </summary>
        public EnumConverterEx(Type type)
            : base(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>) ? type.GetGenericArguments()[0] : type)
        {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType.IsIntegral() || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value == null || !value.GetType().IsIntegral())
            {
                return base.ConvertFrom(context, culture, value);
            }

            // Enum.ToObject does not check that the number is a defined member, so 42 on an enum
            // without 42 yields that raw value.
            return Enum.ToObject(EnumType, value);
        }
    }
}
