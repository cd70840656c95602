/*
 * Fills a format string's arguments by running every converter over it in order, each writing
 * values into a map built from the arguments, then interpolates the string with that map.
 * Converters call back into FormatResource for nested resource text, so formatting recurses
 * through resources that carry their own arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using LorviRix.Base;

namespace LorviRix.ResourceManagement
{
    public class ResourceFormatter
    {
        protected static readonly ILog Log = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);

        private readonly IEnumerable<ResourceConverter> _resourceConverters;

        public ResourceFormatter (IEnumerable<ResourceConverter> resourceConverters)
        {
            // MissingArgResourceConverter is appended after every supplied converter, so it runs
            // last.
            _resourceConverters = new List<ResourceConverter> (resourceConverters)
            {
                new MissingArgResourceConverter ()
            };
        }

        public string FormatResource (string formatString, params object[] args)
        {
            return FormatResource (null, formatString, args);
        }

        public string FormatResource (IFormatProvider provider, string formatString, params object[] args)
        {
            // Arguments are keyed by position, so ["a","b"] becomes {"0":"a","1":"b"}. A null
            // array gives a null map, and the format string is returned unchanged.
            return FormatResource (provider, formatString,
                args?.Select ((o, i) => new {o, i}).ToDictionary (x => x.i.ToString (), x => x.o));
        }

        public string FormatResource (IFormatProvider provider, string formatString, IDictionary<string, object> args)
        {
            // With no arguments the string is returned without interpolation, which also ends the
            // recursion for nested resources that have no arguments.
            if (args == null || args.Count == 0)
                return formatString;

            try
            {
                // Converters write into map, not into the caller's args.
                var map = new DifferencingDictionary<string, object> (args);
                var fmt = new InterpolableString (formatString);

                foreach (var converter in _resourceConverters)
                    converter.AddArgs (fmt, map, (f, a) => FormatResource (provider, f, a));

                return fmt.Interpolate (provider, map.WithDefaultValue (ResourceConverter.ArgMissing));
            }
            catch (Exception e)
            {
                // Any failure is logged as a warning and the format string is returned
                // unformatted.
                Log.Warn ($"Failed to format string '{formatString}'", e);
                return formatString;
            }
        }
    }
}
