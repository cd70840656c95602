using System;
using System.Linq;
using Castle.Facilities.TypedFactory;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    /// <summary>
    /// Resolves the first generic argument of the nearest base type built from the open generic.
    /// </summary>
    public class SelectorByGenericArgument : DefaultTypedFactoryComponentSelector
    {
        private readonly Type _openGenericType;

        public SelectorByGenericArgument(Type openGenericType)
        {
            _openGenericType = openGenericType;
        }

        protected override Type GetComponentType(System.Reflection.MethodInfo method, object[] arguments)
        {
            object firstArgument = arguments.FirstOrDefault();
            // A null or missing first argument gives no type to inspect, so the default rule
            // applies.
            if (firstArgument == null)
                return base.GetComponentType(method, arguments);

            var concreteType = firstArgument.GetType();
            var matchingType = GetFirstMatchingType(concreteType);

            if (matchingType == null || !matchingType.IsGenericType)
                return base.GetComponentType(method, arguments);

            return matchingType.GetGenericArguments().First();
        }

        private Type GetFirstMatchingType(Type type)
        {
            // Only the class chain is walked; implemented interfaces are never matched.
            while (type != null && !IsMatchingType(type))
                type = type.BaseType;

            return type;
        }

        private bool IsMatchingType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == _openGenericType;
        }
    }
}
