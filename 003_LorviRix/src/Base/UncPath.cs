/*
 * Backslash-based path helpers that work regardless of the host's own separator.
 */
using System;
using System.Linq;
using System.Text;

namespace LorviRix.Base
{
    public static class UncPath
    {
        private const string PathSeparator = "\\";

        public static string Combine(params string[] uncPaths)
        {
            // Null or empty parts are dropped and forward slashes become backslashes, so
            // Combine(@"\\server", "share/dir", "a.txt") gives \\server\share\dir\a.txt.
            var tokens = uncPaths
                .Where(x => !String.IsNullOrEmpty(x))
                .Select(x => x.Replace("/", PathSeparator))
                .ToArray();
            
            var builder = new StringBuilder();
            for (int i = 0; i < tokens.Length; i++)
            {
                var token = tokens[i];
                builder.Append(token);
                // Adds a separator only between parts that do not already end with one.
                if (i < tokens.Length - 1 && !token.EndsWith(PathSeparator))
                {
                    builder.Append(PathSeparator);
                }
            }
            return builder.ToString();
        }

        public static string GetDirectoryName(string uncPath)
        {
            if (String.IsNullOrEmpty(uncPath))
            {
                return String.Empty;
            }

            var lastIndex = uncPath.LastIndexOf(PathSeparator, StringComparison.Ordinal);
            if (lastIndex >= 0 && lastIndex != uncPath.Length - 1)
            {
                return uncPath.Substring(0, lastIndex + 1);
            }

            return uncPath;
        }
    }
}
