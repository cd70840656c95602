using System;
using Castle.Facilities.TypedFactory;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    /// <summary>
    /// Resolves T by component name taken from an enum argument, such as a value Fast naming
    /// "Fast".
    /// </summary>
    public class SelectorByEnum<T, TEnum> : DefaultTypedFactoryComponentSelector 
        where TEnum : struct, IConvertible
    {
        protected override string GetComponentName(System.Reflection.MethodInfo method, object[] arguments)
        {
            // Only the first argument is checked, and it must exist or this throws.
            return (arguments[0] is TEnum) ? arguments[0].ToString() : base.GetComponentName(method, arguments);
        }

        protected override Type GetComponentType(System.Reflection.MethodInfo method, object[] arguments)
        {
            return typeof (T);
        }
    }
}
