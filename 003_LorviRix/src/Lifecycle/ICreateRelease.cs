/*
 * Factories that create objects, by generic method or by fixed type, and release them; Create is
 * obsolete except for Holder objects.
 */
using System;

namespace LorviRix.Lifecycle
{
    public interface ICreateRelease : IRelease
    {
        [Obsolete("Should only be used directly by Holder objects.")]
        T Create<T>();
    }

    public interface ICreateRelease<out T> : IRelease
    {
        [Obsolete("Should only be used directly by Holder objects.")]
        T Create();
    }
}
