using System;
using System.Linq;
using System.Reflection;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    /// <summary>
    /// Picks a component named from the factory's return type and the runtime type of the first
    /// argument.
    /// </summary>
    public class SelectorByArgType : DefaultTypedFactoryComponentSelector
    {
        protected override string GetComponentName(MethodInfo method, object[] arguments)
        {
            // With no arguments the default name-from-method rule applies; a null first argument
            // throws.
            return arguments.Any() 
                ? SelectorByArgTypeUtil.GetCompositeName(method.ReturnType, arguments[0].GetType())
                : base.GetComponentName(method, arguments);
        }
    }

    public static class SelectorByArgTypeUtil
    {
        /// <summary>
        /// For example, IHandler with an Order argument gives "SelectorByArgType|" plus the full
        /// interface type and "|Order".
        /// </summary>
        public static string GetCompositeName(Type interfaceType, Type argType) => "SelectorByArgType|" + interfaceType + "|" + argType.Name;

        public static ComponentRegistration<T> SelectedByArgType<T>(this ComponentRegistration<T> registration, Type argType) where T : class => registration.Named(GetCompositeName(typeof(T), argType));
    }
}
