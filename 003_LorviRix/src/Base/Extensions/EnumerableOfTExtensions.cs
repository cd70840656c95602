/*
 * General sequence helpers built on LINQ: emptiness tests, key-based distinct, conversions to
 * collections, sets and stacks, null-tolerant concatenation and joining to text, batching,
 * interleaving, hex encoding and an ASCII table renderer. Most return lazy LINQ queries that run
 * when enumerated; Interleave, the To conversions, the string builders and ForEach do their work
 * at call time instead.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;



namespace LorviRix.Base.Extensions
{
    public static class EnumerableOfTExtensions
    {
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> list)
        {
            // Recurses into any element that is itself an IEnumerable<T> and wraps other elements
            // in a one-item array; with T as object, [1, [2, [3]]] flattens to 1, 2, 3.
            return list.SelectMany(x => (x as IEnumerable<T>)?.Flatten() ?? new[] { x });
        }

        public static bool IsEmpty<T>(this IEnumerable<T> list)
        {
            // Any stops after the first element, so long or infinite sequences are not fully
            // enumerated.
            return !list.Any();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> list)
        {
            return list == null || list.IsEmpty();
        }

        /// <summary>
        /// Chosen over the IEnumerable overload for lists, arrays and other read-only collections,
        /// and reads Count without enumerating.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IReadOnlyCollection<T> list)
        {
            return list == null || list.Count == 0;
        }

        /// <summary>
        /// Returns the distinct list based on a keyFunc and a key comparer.
        /// </summary>
        /// <typeparam name="TKey">The key type.</typeparam>
        /// <param name="list">The list to filter.</param>
        /// <param name="keyFunc">The key function.</param>
        /// <param name="keyComparer">The key comparer. Default value is the keys value-type comparer.</param>
        /// <returns>The distinct</returns>
        public static IEnumerable<T> DistinctKey<TKey, T> (this IEnumerable<T> list, Func<T, TKey> keyFunc, IEqualityComparer<TKey> keyComparer = null)
        {
            var comparer = KeyEqualityComparer<T>.Create(keyFunc, keyComparer);
            // Distinct keeps the first item of each group of equal keys, in source order.
            return list.Distinct(comparer);
        }
                
        public static Collection<T> ToCollection<T>(this IEnumerable<T> list)
        {
            return ToGenericCollection<Collection<T>>(list);
        }

        /// <summary>
        /// A null input yields an empty collection; items go through the non-generic IList.Add, so
        /// type mismatches surface at run time.
        /// </summary>
        public static T ToGenericCollection<T>(IEnumerable list) where T : IList, new()
        {
            var collection = new T();
            if (list != null)
            {
                foreach (var item in list)
                {
                    collection.Add(item);
                }
            }

            return collection;
        }

        public static IEnumerable<T> Except<T>(this IEnumerable<T> list, ISet<T> excludeSet)
        {
            // Unlike LINQ's Except, duplicates in list are kept and the set's own comparer decides
            // membership; the filter runs lazily.
            return list.Where(item => !excludeSet.Contains(item));
        }

        public static IEnumerable<T> NullSafeConcat<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            var secondNotNull = second ?? Enumerable.Empty<T>();
            
            // Either side may be null: a null first returns second alone, and both null give an
            // empty sequence.
            return first?.Concat(secondNotNull) ?? secondNotNull;
        }

        /// <summary>
        /// Returns a string showing all the items in the Enumerable<T>, with a default of ", " between each item.
        /// </summary>
        /// <typeparam name="T">the typeof the Enumerable<T> object to convert to a string</typeparam>
        public static string ToStringWithSeparator<T>(this IEnumerable<T> list)
        {
            return ToStringWithSeparator(list, ", ");
        }

        public static string ToStringWithSeparator<T>(this IEnumerable<T> list, Func<T, string> func)
        {
            return ToStringWithSeparator(list, ", ", func);
        }

        /// <summary>
        /// Returns a string showing all the items in the Enumerable<T>, with <param name="separator"></param> between each item.
        /// </summary>
        /// <typeparam name="T">the type of the Enumerable<T> object to convert to a string</typeparam>
        /// <param name="separator">a specific delimiter between each array element</param>
        public static string ToStringWithSeparator<T>(this IEnumerable<T> list, string separator)
        {
            // Null references print as [null]; value types skip the null test.
            return list.ToStringWithSeparator(separator, o => typeof(T).IsValueType ? o.ToString() : (o == null ? "[null]" : o.ToString()));
        }

        public static string ToStringWithSeparator<T>(this IEnumerable<T> list, string separator, Func<T, string> func)
        {
            // A null list gives an empty string instead of throwing.
            if (list == null) return string.Empty;
            var strings = list.Select(i => func(i));
            return string.Join(separator, strings.ToArray());
        }

        /// <summary>
        /// Runs immediately, invoking action once per item in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            foreach (var item in list)
            {
                action(item);
            }
        }

        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source)
        {
            return new HashSet<T>(source);
        }

        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source, IEqualityComparer<T> comparer)
        {
            return new HashSet<T>(source, comparer);
        }

        public static Stack<T> ToStack<T>(this IEnumerable<T> source)
        {
            return new Stack<T>(source);
        }

        /// <summary>
        /// Seven items with batchSize 3 give batches of 3, 3 and 1; a batchSize of zero or less
        /// never matches the count, so everything lands in one batch.
        /// </summary>
        public static IEnumerable<IEnumerable<TSource>> Batch<TSource>(this IEnumerable<TSource> source, int batchSize)
        {
            List<TSource> batch = new List<TSource>();
            foreach (var item in source)
            {
                batch.Add(item);
                if (batch.Count == batchSize)
                {
                    yield return batch;
                    // A fresh list after each yield keeps earlier batches from being changed.
                    batch = new List<TSource>();
                }
            }

            if (batch.Any())
            {
                yield return batch;
            }
        }

        public static IEnumerable<T> Interleave<T>(this IEnumerable<T> items1, IEnumerable<T> items2)
        {
            var list1 = items1.ToList();
            var list2 = items2.ToList();
            // Runs to the longer length so leftovers of either list follow in order: [a, b, c]
            // with [x] gives a, x, b, c.
            int len = (list1.Count > list2.Count) ? list1.Count : list2.Count;
            var result = new List<T>();

            for (int i = 0; i < len; i++)
            {
                if (list1.Count > i) result.Add(list1[i]);
                if (list2.Count > i) result.Add(list2[i]);
            }
            return result;
        }

        public static String ToHexString(this IEnumerable<byte> bytes)
        {
            // Two lowercase hex digits per byte, so {0x0A, 0xFF} gives 0aff and an empty sequence
            // gives an empty string.
            return bytes.Aggregate(
                new StringBuilder(),
                (sb, b) => sb.AppendFormat("{0:x2}", b)).ToString();
        }

        public static string ToTableOutput<T>(this IEnumerable<T> items)
        {
            // Columns come from the public properties of the static type T, not the runtime type
            // of each item.
            var props = typeof(T).GetProperties();
            var columnNames = props.Select(m => m.Name).ToList();
            var columnTypes = props.Select(m => m.PropertyType).ToList();
            var itemList = items.ToList();
            var data = itemList.Select(item => props.Select(p => p.GetValue(item)).Select(v =>
            {
                // Doubles are fixed to four decimals so they line up in the table; nulls print as
                // empty cells.
                if (v is double d)
                {
                    return d.ToString("0.0000");
                }

                return v != null ? v.ToString() : "";
            }).ToArray()).ToArray();

            // Each width is the longer of the header and the widest cell; DefaultIfEmpty keeps Max
            // from throwing when there are no rows.
            var columnSizes = Enumerable.Range(0, columnNames.Count)
                .Select(i => Math.Max(data.Select(row => row[i].Length).DefaultIfEmpty(0).Max(), columnNames[i].Length))
                .ToList();

            //create a title and separator
            string separator = "+" + string.Concat(columnSizes.Select(columnSize => "".PadRight(columnSize + 2, '-') + "+"));

            //build the output string
            var output = new StringBuilder();
            
            // Each cell is padded with one space on each side, which is why the separator dashes
            // are width + 2.
            output.AppendLine(separator).Append("| ");
            
            foreach (var i in Enumerable.Range(0, columnNames.Count))
            {
                output.Append(columnNames[i].PadRight(columnSizes[i])).Append(" | ");
            }

            output.AppendLine().AppendLine(separator);

            foreach (var row in data)
            {
                output.Append("| ");
                foreach (var i in Enumerable.Range(0, row.Count()))
                {
                    // Int and double columns are right-aligned, all other types left-aligned.
                    var text = columnTypes[i] == typeof(int) || columnTypes[i] == typeof(double) ? row[i].PadLeft(columnSizes[i]) : row[i].PadRight(columnSizes[i]);
                    output.Append(text).Append(" | ");
                }

                output.AppendLine();
            }

            output.AppendLine(separator);
            return output.ToString();
        }
    }
    
}
