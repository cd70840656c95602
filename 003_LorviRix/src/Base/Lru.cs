/*
 * List kept in recency order: adding an item already present moves it to the end, so [a, b, c]
 * plus a gives [b, c, a]. Nothing is ever removed.
 */
using System.Collections.Generic;

namespace LorviRix.Base
{
    public class Lru<T>
        :
            List<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var i in items)
                Add(i);
            return;
        }
        public void Add(T item)
        {
            var index = IndexOf(item);
            if (index < 0)
                base.Add(item);
            else
            {
                if (index + 1 != Count)
                {
                    RemoveAt(index);
                    base.Add(item);
                }
            }
        }
    }
}
