/*
 * Turns a format string with named placeholders such as "{user}" into a standard .NET composite
 * format with numbered placeholders, plus the list of names in first-seen order. The constructor
 * does this rewrite once. Interpolate then looks up one value per name in ArgumentNames order, so
 * position i of the value array matches "{i}" in Format. Equality, hashing and ToString all use
 * the untouched input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LorviRix.Base
{
    [TypeConverter(typeof(Converter))]
    public sealed class InterpolableString : IEquatable<InterpolableString>
    {
        public string Format { get; }
        public IReadOnlyList<string> ArgumentNames { get; }

        /// <summary>
        /// For each unescaped "{", finds the next unescaped "}", then inside that span the first
        /// ":" and, before it, the first ","; the name is the text up to the earliest of these.
        /// Example: "Hi {user,5}, {n:N0} {user}" gives Format "Hi {0,5}, {1:N0} {0}" and names
        /// ["user","n"]. An empty "{}" is kept as is, and an unmatched "{" ends the scan with the
        /// rest unchanged.
        /// </summary>
        public InterpolableString(string fmt)
        {
            _originalFormat = fmt ?? throw new ArgumentNullException(nameof(fmt));
            var args = new List<string>();
            var s = new StringBuilder(fmt);
            int? i = 0;
            while (i != null && i < s.Length)
            {
                var beg = FindNext('{', s, allowEscapes: true, start: i);
                if (beg == null)
                    break;
                var close = FindNext('}', s, allowEscapes: true, start: beg);
                if (close == null)
                    break;
                var colon = FindNext(':', s, allowEscapes: false, start: beg, end: close) ?? close;
                var end = FindNext(',', s, allowEscapes: false, start: beg, end: colon) ??
                          colon;
                var len = (int)end - (int)beg - 1;
                if (len > 0)
                {
                    var name = s.ToString((int)beg + 1, len);
                    int index = args.IndexOf(name);
                    if (index == -1)
                    {
                        index = args.Count;
                        args.Add(name);
                    }
                    s.Replace(name, index.ToString(), (int)beg + 1, len);
                }
                // The closing brace is searched again from beg because the replacement above may
                // have shifted it; scanning resumes there.
                i = FindNext('}', s, allowEscapes: true, start: beg);
            }
            Format = s.ToString();
            ArgumentNames = args.AsReadOnly();
        }

        public string Interpolate(IFormatProvider provider, IDictionary<string, object> args) =>
            string.Format(provider, Format, ArgumentNames.Select(a =>
            {
                // A name missing from args throws FormatException before string.Format runs.
                if (!args.TryGetValue(a, out var value))
                    throw new FormatException("Value for '" + a + "' was not provided");
                return value;
            }).ToArray());

        /// <summary>
        /// Each name is used as a JSON path through SelectToken, so "order.id" reads a nested
        /// value. When the path finds nothing or a non-JValue token, the name's own text is
        /// formatted in its place.
        /// </summary>
        public string Interpolate(JToken args, IFormatProvider provider = null) =>
            Interpolate(provider, ArgumentNames.ToDictionary(x => x, x => args.SelectToken(x) is JValue v ? v.Value : (object)x));

        public override string ToString()
            => _originalFormat;

        /// <summary>
        /// Returns the first index of c in [start, end), or null. With allowEscapes a doubled c is
        /// stepped over as a pair, so searching "{{x}" for "{" returns null.
        /// </summary>
        private static int? FindNext(char c, StringBuilder fmt, bool allowEscapes, int? start, int? end = null)
        {
            for (int i = start ?? 0; i < (end ?? fmt.Length); ++i)
            {
                if (fmt[i] == c)
                {
                    if (allowEscapes && i + 1 < fmt.Length && fmt[i + 1] == c)
                        i++;
                    else
                        return i;
                }
            }
            return null;
        }

        public bool Equals(InterpolableString other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(_originalFormat, other._originalFormat);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return obj is InterpolableString && Equals((InterpolableString)obj);
        }

        public override int GetHashCode()
            => _originalFormat.GetHashCode();

        /// <summary>
        /// Uses the static object.Equals, so two nulls are equal and one null is unequal.
        /// </summary>
        public static bool operator ==(InterpolableString left, InterpolableString right)
            => Equals(left, right);

        public static bool operator !=(InterpolableString left, InterpolableString right)
            => !Equals(left, right);

        public class Converter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return sourceType == typeof(string);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value == null)
                    return null;
                if (!(value is string source))
                    throw GetConvertFromException(value);
                return new InterpolableString(source);
            }
        }

        private readonly string _originalFormat;
    }
}
