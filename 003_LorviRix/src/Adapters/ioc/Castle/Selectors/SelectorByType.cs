using System;
using System.Reflection;
using Castle.Facilities.TypedFactory;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    public class SelectorByType<T> : DefaultTypedFactoryComponentSelector
    {
        protected override string GetComponentName(MethodInfo method, object[] arguments)
        {
            // Non-Type or null first arguments fall back to the default name; an empty argument
            // list throws.
            var type = arguments[0] as Type;
            var name = type == null
                           ? null
                           : type.Name;
            return name ?? base.GetComponentName(method, arguments);
        }

        protected override Type GetComponentType(MethodInfo method, object[] arguments)
        {
            return typeof (T);
        }
    }
}
