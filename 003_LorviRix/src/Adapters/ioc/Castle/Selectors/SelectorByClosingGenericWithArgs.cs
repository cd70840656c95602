using System;
using System.Linq;
using System.Reflection;
using LorviRix.Base.Extensions;
using Castle.Facilities.TypedFactory;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    /// <summary>
    /// Closes the open generic with the runtime types of the first N arguments, where N is its
    /// generic arity.
    /// </summary>
    public class SelectorByClosingGenericWithArgs : DefaultTypedFactoryComponentSelector
    {
        protected readonly Type OpenGeneric;
        protected readonly int NumberOfGenericArguments;

        public SelectorByClosingGenericWithArgs(Type openGeneric)
        {
            OpenGeneric = openGeneric;
            NumberOfGenericArguments = OpenGeneric.GetGenericArguments().Length;
        }

        protected override Type GetComponentType(MethodInfo method, object[] arguments)
        {
            // When there are fewer arguments than generic parameters, the default type rule
            // applies.
            return arguments.Length < NumberOfGenericArguments
                ? base.GetComponentType(method, arguments)
                : OpenGeneric.MakeGenericType(arguments
                    .Take(NumberOfGenericArguments)
                    .Select(GetNonProxyType)
                    .ToArray());
        }

        private static Type GetNonProxyType(object obj)
        {
            var type = obj.AsInterface<object>().GetType();
            // Proxy types live in dynamic assemblies, so the base type stands in for the proxied
            // class.
            return type.Assembly.IsDynamic ? type.BaseType : type;
        }
    }
}
