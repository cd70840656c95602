using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace LorviRix.LayerAnalysis
{
	public class PathService : IPathService
	{
		private static readonly char[] Wildcards = { '*', '?' };
		private static readonly char[] Separators = { '\\', '/' };

		/// <summary>
		/// Expands wildcards in a path assuming path is a fully qualified path.
		/// It is recommended to call Path.GetFullPath before calling this function
		/// to remove '.', '..' and '/' path segments.
		/// </summary>
		/// <returns>Returns all paths that are expanded from wildcards.</returns>
		public IEnumerable<string> ExpandWildcards(string path, Func<string, IEnumerable<string>> getChildren)
		{
			// Expand drive letter (root)
			var root = Path.GetPathRoot(path) ?? "";

			// Exception could occur here if string has invalid characters in it.
			var result = new LinkedList<string>(new[] { root });

			// Everything after the root is split on both slash kinds; empty segments from doubled
			// separators are dropped.
			var pathWithoutRoot = path.Substring(root.Length);

			// Expand path one path sement at a time wildcard at a time.
			foreach (var pathSegment in pathWithoutRoot.TrimStart(Separators).Split(Separators, StringSplitOptions.RemoveEmptyEntries))
			{
				LinkedListNode<string> next;
				// Next is captured before the body runs because the current node may be removed
				// and matches are inserted after it; the inserted matches are skipped in this
				// pass.
				for (var node = result.First; node != null; node = next)
				{
					next = node.Next;
					// Each node is processed against the same segment, so one pass advances every
					// candidate path by one level.
					if (ContainsWildcards(pathSegment))
					{
						var regexPathSegment = WildcardToRegex(pathSegment);

						// Find all matches for this segment and add back to the list in the next iteration.
						var last = node;
						// Example: node "C:\Windows" with segment "sy*" and children System32 and
						// SysWOW64 yields two nodes in place of the one. No children means the
						// branch disappears.
						foreach (var match in getChildren(node.Value).Where(c => regexPathSegment.IsMatch(c)))
						{
							last = result.AddAfter(last, Path.Combine(node.Value, match));
						}

						// We don't need the previous path. It contain wildcard (e.g c::\Windows\sy*)
						result.Remove(node);
					}
					else
					{
						node.Value = Path.Combine(node.Value, pathSegment);
					}
				}
			}

			// Literal segments are combined without checking existence; callers filter results
			// that do not exist.
			return result;
		}

		public bool ContainsWildcards(string path)
		{
			return path.IndexOfAny(Wildcards) >= 0;
		}

		// Convert simple wildcard search to regular expression.
		public Regex WildcardToRegex(string pattern)
		{
			// Escape first so only * and ? become wildcards; anchors force a whole-name match,
			// case-insensitive. Example: "a?c*" becomes ^a.c.*$.
			return new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
				RegexOptions.IgnoreCase);
		}
	}
}
