using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;

namespace LorviRix.Adapters.ioc.Castle.Resolvers
{
    /// <summary>
    /// Supplies IDictionary&lt;string, T&gt; dependencies by resolving every T component keyed by
    /// its component name.
    /// </summary>
    public class DictionaryResolver : ISubDependencyResolver
    {
        /// <summary>
        /// Open generic definition closed per value type at runtime, since T is only known from the
        /// dependency.
        /// </summary>
        private static readonly MethodInfo CreateDictionaryMethod = new Func<IEnumerable<IHandler>, CreationContext, IDictionary<string, object>>(CreateDictionary<object>).Method.GetGenericMethodDefinition();

        private readonly IKernel _kernel;

        public DictionaryResolver(IKernel kernel)
        {
            _kernel = kernel;
        }

        public object Resolve(CreationContext context, ISubDependencyResolver contextHandlerResolver, ComponentModel model, DependencyModel dependency)
        {
            // The value type is the second generic argument; CanResolve has already required a
            // string key.
            var type = dependency.TargetType.GetGenericArguments()[1];
            return CreateDictionaryMethod.MakeGenericMethod(type)
                                   .Invoke(null, new object[] { _kernel.GetHandlers(type), context });
        }

        public bool CanResolve(CreationContext context, ISubDependencyResolver contextHandlerResolver, ComponentModel model, DependencyModel dependency)
        {
            var targetType = dependency.TargetItemType;
            if (targetType != null && targetType.IsConstructedGenericType && targetType.GetGenericTypeDefinition() == typeof(IDictionary<,>))
            {
                var arguments = targetType.GetGenericArguments();
                // At least one component of the value type must exist, so an empty dictionary is
                // never injected.
                return arguments[0] == typeof(string) && _kernel.HasComponent(arguments[1]);
            }
            return false;
        }

        private static IDictionary<string, TValue> CreateDictionary<TValue>(IEnumerable<IHandler> handlers, CreationContext context)
        {
            // Each handler resolves inside the current creation context, so dependencies follow
            // the requesting component.
            return handlers.ToDictionary(h => h.ComponentModel.Name, h => (TValue)h.Resolve(context));
        }
    }
}
