using System;

namespace LorviRix.Base.Attributes
{
    /// <summary>
    /// Gives an enum member a display text, either literally or through a resource key that
    /// EnumExtensions looks up.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : Attribute
    {
        public string Description { get; set; }

        public string ResourceKey { get; set; }
    }
}
