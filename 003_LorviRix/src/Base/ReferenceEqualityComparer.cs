/*
 * Compares by object identity, ignoring any Equals override. RuntimeHelpers.GetHashCode likewise
 * skips overridden GetHashCode, so equal references always hash alike.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LorviRix.Base
{
    public class ReferenceEqualityComparer<T>
        :
            IEqualityComparer<T>
    {
        public bool Equals(T x, T y)
        {
            // ReSharper disable once RedundantNameQualifier
            return Object.ReferenceEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
