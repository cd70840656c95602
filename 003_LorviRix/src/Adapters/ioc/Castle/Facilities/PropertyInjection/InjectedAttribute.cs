/*
 * Marks a property for container injection; IsOptional makes the resulting dependency optional
 * rather than required.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace LorviRix.Adapters.ioc.Castle.Facilities.PropertyInjection
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Property)]
    public class InjectedAttribute : Attribute
    {
        public bool IsOptional { get; set; }
    }
}
