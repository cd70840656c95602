using System;
using System.Linq;
using System.Reflection;
using Castle.Facilities.TypedFactory;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    /// <summary>
    /// Uses the method's first generic type argument, such as Create&lt;Foo&gt;() resolving Foo.
    /// </summary>
    public class SelectorByGenericMethod : DefaultTypedFactoryComponentSelector
    {
        protected override Type GetComponentType(MethodInfo method, object[] arguments)
        {
            return method.GetGenericArguments().Any() 
                ? method.GetGenericArguments().First() 
                : base.GetComponentType(method, arguments);
        }
    }
}
