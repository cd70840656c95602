/*
 * Attribute naming an HTTP header with an optional value. It may be repeated on interfaces,
 * methods and parameters.
 */
using System;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    [AttributeUsage(
    AttributeTargets.Method |
    AttributeTargets.Interface |
    AttributeTargets.Parameter,
    AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public string Name { get; }

        /// <summary>
        /// Settable, so the value is given as a named attribute argument. Only the name is
        /// required.
        /// </summary>
        public string Value { get; set; }

        public HeaderAttribute(string name)
        {
            Name = name;
        }
    }
}
