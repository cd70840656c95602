using System;

namespace LorviRix.Adapters.ioc.Castle.Attributes
{
    /// <summary>
    /// Marks a method with a name; only the name is stored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ImplementedByAttribute : Attribute
    {
        public string Name { get; }

        public ImplementedByAttribute(string name)
        {
            Name = name;
        }
    }
}
