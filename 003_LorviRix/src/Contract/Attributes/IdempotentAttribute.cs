using System;

namespace LorviRix.Contract.Attributes
{
    /// <summary>
    /// This Attribute is used on WCf operations which can be retried
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class IdempotentAttribute : Attribute
    {
    }
}
