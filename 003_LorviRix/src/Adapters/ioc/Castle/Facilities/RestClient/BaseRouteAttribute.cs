/*
 * Interface-level attribute that holds a base route, always stored with a trailing slash.
 */
using System;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    [AttributeUsage(
        AttributeTargets.Interface,
        AllowMultiple = false,
        Inherited = false)]
    public class BaseRouteAttribute : Attribute
    {
        public BaseRouteAttribute(string value)
        {
            // A slash is appended only when missing, so "api/orders" becomes "api/orders/" and
            // "api/" stays as it is. A null value throws.
            Value = value.EndsWith("/") ? value : value + "/";
        }

        public string Value { get; }
    }
}
