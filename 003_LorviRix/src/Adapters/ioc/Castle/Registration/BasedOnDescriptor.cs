using System;
using System.Linq;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using LorviRix.Base.Extensions;

namespace LorviRix.Adapters.ioc.Castle.Registration
{
    /// <summary>
    /// Registers every concrete T in T's own assembly once per TAttribute it carries.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class BasedOnDescriptor<T, TAttribute> : IRegistration
        where T : class
        where TAttribute : Attribute
    {
        private Action<ComponentRegistration<T>> _configuration;
        private Action<Type> _registered;

        public BasedOnDescriptor<T, TAttribute> LifestyleSingleton()
        {
            return Configure(c => c.LifestyleSingleton());
        }

        public BasedOnDescriptor<T, TAttribute> LifestyleTransient()
        {
            return Configure(c => c.LifestyleTransient());
        }

        public BasedOnDescriptor<T, TAttribute> Configure(Action<ComponentRegistration<T>> configureAction)
        {
            // Configure calls add up, and they run after any attribute-supplied configuration.
            _configuration += configureAction;
            return this;
        }

        public IRegistration WhenRegistered(Action<Type> registeredAction)
        {
            // Only the last callback is kept; a later call replaces it.
            _registered = registeredAction;
            return this;
        }

        private void Register(Type type, TAttribute attribute, IKernel kernel)
        {
            var reg = Component.For<T>().ImplementedBy(type);
            var regAware = attribute as IRegistrationAware;
            // An attribute can configure the registration itself when it implements
            // IRegistrationAware.
            regAware?.Configure(reg);

            _configuration?.Invoke(reg);

            kernel.Register(reg);
            _registered?.Invoke(type);
        }

        void IRegistration.Register(IKernelInternal kernel)
        {
            var resolved = typeof(T).Assembly.GetTypes()
                                    .Where(type => typeof(T).IsAssignableFrom(type) && !type.IsAbstract)
                                    .SelectMany(type => type.GetCustomAttributes<TAttribute>(false),
                                                (type, attribute) => new { Type = type, Attribute = attribute });

            resolved.ForEach(rc => Register(rc.Type, rc.Attribute, kernel));
        }
    }
}
