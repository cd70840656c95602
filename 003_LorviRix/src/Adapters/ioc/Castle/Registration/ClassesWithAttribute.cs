using System;
using System.Diagnostics.CodeAnalysis;

namespace LorviRix.Adapters.ioc.Castle.Registration
{
    /// <summary>
    /// Entry point for attribute-driven registration, such as
    /// ClassesWithAttribute&lt;A&gt;.BasedOn&lt;T&gt;().
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class ClassesWithAttribute<TAttribute>
        where TAttribute : Attribute
    {
        public static BasedOnDescriptor<T, TAttribute> BasedOn<T>() where T : class
        {
            return new BasedOnDescriptor<T, TAttribute>();
        }
    }
}
