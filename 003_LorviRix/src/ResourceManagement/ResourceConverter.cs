/*
 * Base for converters that fill a format string's named arguments from a dictionary keyed by
 * argument index. Each converter matches names made of its marker and digits, then parses the
 * indexed value as a FormattableResource and looks its id up in its ResourceManager. Found text is
 * formatted with the resource's own arguments through a callback. MissingArgResourceConverter has
 * no marker and no manager, so it copies plain numeric arguments through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using log4net;
using LorviRix.Base;

namespace LorviRix.ResourceManagement
{
    public abstract class ResourceConverter
    {
        protected static readonly ILog Log = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);

        public const string ArgMissing = "<value missing>";

        const string ArgIndexGroupName = "index";

        readonly Regex _regex;

        protected ResourceConverter (char? marker)
        {
            // With marker E the pattern is ^E(?<index>[0-9]+$), ignoring case, so E0 and e12 match
            // with index 0 and 12. A null marker leaves only the digits, matching names like 0.
            _regex = new Regex ($"^{(marker.HasValue ? marker.Value.ToString (CultureInfo.InvariantCulture) : "")}"+
                $"(?<{ArgIndexGroupName}>[0-9]+$)",
                RegexOptions.IgnoreCase);
        }

        protected abstract string ResourceManagerName { get; }
        protected abstract internal ResourceManager ResourceManager { get; }

        internal protected virtual void AddArgs (InterpolableString fmt, IDictionary<string, object> args,
            Func<string, object[], string> format)
        {
            foreach (var match in fmt.ArgumentNames.Select (n => _regex.Match (n)).Where (m => m.Success))
            {
                var itemIdx = match.Groups[ArgIndexGroupName].Value;
                object arg;
                // The dictionary is keyed by the digits alone, while the result is stored under
                // the full argument name: E0 reads index 0 and writes E0.
                if (!args.TryGetValue (itemIdx, out arg) || arg == null)
                {
                    Log.DebugFormat (CultureInfo.InvariantCulture, "Argument at index {0} is null or missing for format string {1} (ResourceManager = {2}", itemIdx, fmt, ResourceManagerName);
                    // A missing or null value becomes the ArgMissing text instead of leaving the
                    // argument unfilled.
                    args[match.Value] = ArgMissing;
                    continue;
                }

                var argStr = arg.ToString ();
                try
                {
                    var resource = FormattableResource.Parse (argStr);
                    var str = GetResourceString (resource);
                    if (str != null)
                    {
                        // format runs the found text back through the formatter with the nested
                        // resource's arguments, so placeholders inside it are resolved too.
                        args[match.Value] = format (str, resource.Args.Cast<object> ().ToArray ());
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Log.WarnFormat (CultureInfo.InvariantCulture, "Failed to GetString from resource manager for itemIdx={0}, {1}.{2}: {3}", itemIdx, ResourceManagerName, arg, ex);
                }
                // This is reached when no text is found or the lookup throws, so the argument
                // keeps its original value.
                args[match.Value] = arg;
            }
        }

        /// <summary>
        /// Returns null when there is no manager or the id is not found, which AddArgs treats as no
        /// translation.
        /// </summary>
        protected virtual string GetResourceString (FormattableResource resource)
        {
            if (ResourceManager == null)
                return null;
            var str = ResourceManager.GetString (resource.ResourceId);
            if (str == null)
                Log.DebugFormat (CultureInfo.InvariantCulture, "Failed to translate {0}.{1}", ResourceManagerName, resource.ResourceId);
            return str;
        }
    }

    public class MissingArgResourceConverter : ResourceConverter
    {
        public MissingArgResourceConverter () : base (null)
        {
        }

        protected override string ResourceManagerName => "<None>";

        protected override internal ResourceManager ResourceManager => null;
    }
}
