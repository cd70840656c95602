using System;
using System.Diagnostics.CodeAnalysis;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;
using Castle.MicroKernel.Registration;
using LorviRix.Adapters.ioc.Castle.Interceptors;
using LorviRix.Base;

namespace LorviRix.Adapters.ioc.Castle.Descriptors
{
    [ExcludeFromCodeCoverage]
    public class StaticallyImplementedByDescriptor : IComponentModelDescriptor
    {
        private readonly Type _staticType;
        private readonly Type _thisType;
        private readonly Arguments _arguments;
        /// <summary>
        /// One binder instance is shared by every interceptor these descriptors register.
        /// </summary>
        private static readonly DelegationBinder Binder = new DelegationBinder();

        public StaticallyImplementedByDescriptor(Type staticType, Type thisType)
        {
            _staticType = staticType;
            _thisType = thisType;

            // The property names become the dependency keys that the interceptor is resolved with.
            _arguments = Arguments.FromProperties(new
            {
                StaticType = staticType,
                ThisType = thisType,
                Binder = Binder
            });
        }
        
        public void BuildComponentModel(IKernel kernel, ComponentModel model)
        {
            // Only with a this type do the service and implementation become StaticThis of that
            // type.
            if (_thisType != null)
            {
                var stType = typeof(StaticThis<>).MakeGenericType(_thisType);
                model.AddService(stType);
                model.Implementation = stType;
            }
        }

        public void ConfigureComponentModel(IKernel kernel, ComponentModel model)
        {
            var bareType = _thisType == null 
                ? typeof(StaticMethodInterceptor) 
                : typeof(StaticMethodWithThisInterceptor);
            // The name holds the static type and any this type, so descriptors with the same
            // types and interceptor kind share one registration and its first arguments.
            var concreteName = _thisType == null
                ? $@"{bareType.FullName}<{_staticType.FullName}>"
                : $@"{bareType.FullName}<{_staticType.FullName},{_thisType.FullName}>";

            // The container rejects a second component under the same name, so it is registered
            // only once.
            if (! kernel.HasComponent(concreteName))
            {
                kernel.Register(
                    Component.For(bareType).Named(concreteName).DependsOn(_arguments)
                );
            }
                
            model.Interceptors.AddLast(InterceptorReference.ForKey(concreteName));

        }
    }
}
