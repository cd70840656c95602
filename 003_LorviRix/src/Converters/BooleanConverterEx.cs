/*
 * Extends the framework boolean converter so integral numbers also convert: zero becomes false and
 * any other value true, while null and other types go to the base conversion.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using LorviRix.Base.Extensions;

namespace LorviRix.Converters
{
    public class BooleanConverterEx : BooleanConverter
    {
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

            // Invariant formatting gives 5 as "5", so true, and 0 as "0", so false.
            return ((IFormattable) value).ToString("G", CultureInfo.InvariantCulture) != "0";
        }

        /// <summary>
        /// False tells editors that true and false are not the only values allowed.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
