/*
 * Handles arguments marked L. It reads a JSON list layout from WorkTicketResStrings and turns the
 * resource's arguments into a format string of numbered placeholders joined by separators.
 * ResourceConverter.AddArgs then formats that string with the same arguments.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Newtonsoft.Json;
using LorviRix.Resources;

namespace LorviRix.ResourceManagement
{
    [ExcludeFromCodeCoverage]
    public class ListResourceConverter : ResourceConverter
    {
        public ListResourceConverter () : base ('L')
        {
        }

        protected override string ResourceManagerName
        {
            get { return typeof (WorkTicketResStrings).Name; }
        }

        protected override internal ResourceManager ResourceManager
        {
            get { return WorkTicketResStrings.ResourceManager; }
        }

        protected override string GetResourceString (FormattableResource resource)
        {
            var json = base.GetResourceString (resource);
            if (json == null)
                return null;

            var listFormatSettings = JsonConvert.DeserializeObject<ListFormatSettings> (json);
            // A list with no items uses the layout's Empty text, or "" when it has none.
            if (resource.Args.Length == 0)
                return listFormatSettings.Empty ?? "";

            var str = "";
            // Item 0 has no separator before it, and the last item uses Final instead of
            // Seperator. With three items, Seperator ", ", Final " and " and Prefix W, the result
            // is {W0}, {W1} and {W2}; with one item it is just {W0}.
            for (var i = 1; i < resource.Args.Length; i++)
                str += $"{(i != resource.Args.Length - 1 ? listFormatSettings.Seperator : listFormatSettings.Final)}{listFormatSettings.GetItem(i)}";

            return listFormatSettings.GetItem (0) + str;
        }

        public class ListFormatSettings
        {
            string _final;

            public string Seperator { get; set; }

            /// <summary>
            /// Falls back to Seperator when no final separator is set.
            /// </summary>
            public string Final
            {
                get { return _final ?? Seperator; }
                set { _final = value; }
            }

            /// <summary>
            /// The prefix is placed before each index, so item placeholders can carry a converter
            /// marker such as W and each item is then resolved by that converter. An empty prefix
            /// leaves plain indices.
            /// </summary>
            public string Prefix { get; set; }
            public string Empty { get; set; }

            public string GetItem (int i)
            {
                return $"{{{Prefix}{i}}}";
            }
        }
    }
}
