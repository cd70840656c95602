/*
 * Lets structurally equatable types such as arrays and tuples serve as keys in generic collections
 * by routing Equals and GetHashCode through the supplied non-generic comparer; two nulls are
 * equal, one null is not.
 */
using System;
using System.Collections;
using System.Collections.Generic;



namespace LorviRix.Base
{
    public class StructureEqualityComparer<T> : IEqualityComparer<T> where T : IStructuralEquatable
    {
        private readonly IEqualityComparer _comparer;

        public StructureEqualityComparer(IEqualityComparer comparer)
        {
            _comparer = comparer;
        }

        public bool Equals(T x, T y)
        {
            if ((x == null && y == null) || ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.Equals(y, _comparer);
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode(_comparer);
        }
    }
}
