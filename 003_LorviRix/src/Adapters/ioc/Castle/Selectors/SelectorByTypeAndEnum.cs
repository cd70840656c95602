using System;
using System.Reflection;
using Castle.Facilities.TypedFactory;
using Castle.Windsor;

namespace LorviRix.Adapters.ioc.Castle.Selectors
{
    public static class SelectorByTypeAndEnumExtension
    {
        /// <summary>
        /// For example, IParser with the enum value Json gives "IParser_Json".
        /// </summary>
        public static string ComponentName<TEnum>(this Type type, TEnum enumValue) where TEnum : struct, IConvertible 
            => string.Format("{0}_{1}", type.Name, enumValue);

        public static string DefaultComponentName(this Type type)
            => string.Format("{0}_Default", type.Name);
    }

    /// <summary>
    /// Names the component from the return type plus the enum argument.
    /// </summary>
    public class SelectorByTypeAndEnum<TEnum> : DefaultTypedFactoryComponentSelector
        where TEnum : struct, IConvertible
    {
        private readonly IWindsorContainer _container;

        public SelectorByTypeAndEnum(IWindsorContainer container)
        {
            _container = container;
        }

        protected virtual bool HasDefault { get { return false; } }

        protected override string GetComponentName(MethodInfo method, object[] arguments)
        {
            if (!(arguments[0] is TEnum))
                return base.GetComponentName(method, arguments);
            
            var res = method.ReturnType.ComponentName((TEnum) arguments[0]);

            // When defaults are enabled, a missing named component is swapped for "{Type}_Default"
            // before resolution.
            if (HasDefault)
                return _container.Kernel.HasComponent(res) ? res : method.ReturnType.DefaultComponentName();

            return res;
        }

        protected override Type GetComponentType(MethodInfo method, object[] arguments)
        {
            return method.ReturnType;
        }
    }

    public class SelectorByTypeAndEnumWithDefault<TEnum> : SelectorByTypeAndEnum<TEnum>
        where TEnum : struct, IConvertible
    {
        public SelectorByTypeAndEnumWithDefault(IWindsorContainer container) : base(container) { }

        protected override bool HasDefault { get { return true; } }
    }
}
