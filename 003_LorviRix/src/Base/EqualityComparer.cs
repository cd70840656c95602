/*
 * An equality comparer whose equality test comes from a delegate the caller supplies, while
 * hashing uses the object's lower-cased ToString.
 */
using System;
using System.Collections.Generic;

namespace LorviRix.Base
{
    public class EqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _comparer;


        public EqualityComparer(Func<T, T, bool> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            this._comparer = comparer;
        }

        public bool Equals(T x, T y)
        {
            return _comparer.Invoke(x, y);
        }

        public int GetHashCode(T obj)
        {
            // Items the delegate treats as equal must give the same lower-cased ToString, or
            // hash-based collections will not group them. A null obj throws here.
            return obj.ToString().ToLower().GetHashCode();
        }
    }
}
