using System;

namespace LorviRix.Adapters.ioc.Castle.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public class UseAppSettingAttribute : Attribute
    {
        /// <summary>
        /// Null when the parameterless constructor is used; the member's own name then becomes the
        /// key.
        /// </summary>
        private readonly string _name;

        public UseAppSettingAttribute()
        {
        }

        public UseAppSettingAttribute(string name)
        {
            _name = name;
        }

        public string Name => _name;

        public object Default { get; set; }
    }
}
