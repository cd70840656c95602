using System;
using LorviRix.Base.Interfaces;

namespace LorviRix.Adapters.ioc
{
    /// <summary>
    /// A Static Factory that is initialized with an IContainer and from there resolves and releases
    /// components through it.
    /// </summary>
    public static class DI
    {
        private static IContainer _container;

        /// <summary>
        /// Initializes the Static Factory with an IContainer. A later call replaces it.
        /// </summary>
        public static void Initialize(IContainer container)
        {
            _container = container;
        }

        public static T Resolve<T>()
        {
            return Container.Resolve<T>();
        }

        public static object Resolve(Type type)
        {
            return Container.Resolve(type);
        }

        /// <summary>
        /// Gives back a component obtained through Resolve.
        /// </summary>
        public static void Release(object dependency)
        {
            Container.Release(dependency);
        }

        private static IContainer Container
        {
            get
            {
                if (_container == null)
                {
                    throw new NotInitializedException("The DI Static Factory has not been configured with an IContainer.  Before using the DI Static Factory, use the static Initialize method to pass in a configured IContainer.");
                }

                return _container;
            }
        }
    }

    /// <summary>
    /// Thrown when a static factory is used before it is initialized.
    /// </summary>
    public class NotInitializedException : Exception
    {
        public NotInitializedException(string message) : base(message)
        {
        }
    }
}
