/*
 * Yields every index tuple of an array of any rank, honoring lower bounds, with the last dimension
 * advancing fastest: a 2x3 array gives [0,0], [0,1], [0,2], [1,0], [1,1], [1,2].
 */
using System.Collections.Generic;
using System.Linq;


namespace LorviRix.Base.Extensions
{
    public static class ArrayExtensions
    {
        public static IEnumerable<int[]> GetAllIndices(this System.Array a)
        {
            int[] indexes = new int[a.Rank];
            var ranges = Enumerable.Range(0, a.Rank).Select(i => Enumerable.Range(a.GetLowerBound(i), a.GetLength(i))).ToList();
            // Only dimension 0 gets a real enumerator; the others start empty, so their first
            // MoveNext fails and resets them, which makes the first tuple all lower bounds.
            var enumerators = ranges.Take(1).Concat(Enumerable.Repeat(Enumerable.Empty<int>(), (ranges.Count) - 1)).Select(x => x.GetEnumerator()).ToList();

            try
            {
                for (; ; )
                {
                    bool needToMoveNext = true;

                    for (int j = indexes.Length - 1; needToMoveNext && j >= 0; j--)
                    {
                        needToMoveNext = !enumerators[j].MoveNext();
                        if (needToMoveNext)
                        {
                            if (j == 0)
                            {
                                yield break;
                            }
                            enumerators[j].Dispose();
                            enumerators[j] = ranges[j].GetEnumerator();
                            enumerators[j].MoveNext();
                            indexes[j] = enumerators[j].Current;
                        }
                        indexes[j] = enumerators[j].Current;
                    }
                    // The same array is yielded each time and overwritten on the next step, so
                    // callers keeping results must copy them.
                    yield return indexes;
                }
            }
            finally
            {
                foreach (var e in enumerators) e.Dispose();
            }
        }
    }
}
