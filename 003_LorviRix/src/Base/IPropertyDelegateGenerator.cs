/*
 * Pairs a property name with object-typed getter and setter delegates for one target type.
 */
using System;

namespace LorviRix.Base
{
    internal interface IPropertyDelegateGenerator<TTarget>
    {
        string Name { get; }
        Func<TTarget, object> WeaklyTypedGetter { get; }
        Action<TTarget, object> WeaklyTypedSetter { get; }
    }
}
