/*
 * Wildcard path helpers: detect wildcards, turn a pattern into a Regex, and expand a path using a
 * child lister the caller supplies.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LorviRix.LayerAnalysis
{
    public interface IPathService
    {
        bool ContainsWildcards(string path);
        Regex WildcardToRegex(string pattern);
        IEnumerable<string> ExpandWildcards(string path, System.Func<string, IEnumerable<string>> getChildren);
    }
}
