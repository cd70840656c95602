/*
 * Component model descriptor that scans a component's service types and their interfaces when its
 * model is built. It finds methods whose return value carries a result translator attribute and
 * records one translator description per method. It then stores itself in the model's extended
 * properties and registers the result translation interceptor first. The facility later finds the
 * descriptor there and turns those descriptions into resolved translators.
 */
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace LorviRix.Adapters.ioc.Castle.Facilities.ResultTranslation
{
    [ExcludeFromCodeCoverage]
    internal class ResultTranslationDescriptor : IComponentModelDescriptor
    {
        /// <summary>
        /// Filled by BuildComponentModel, so GetTranslatorMap is only usable after the model has
        /// been built.
        /// </summary>
        private Dictionary<MethodInfo, TranslatorInfo> _map;

        public IReadOnlyDictionary<MethodInfo, IResultTranslator> GetTranslatorMap(Func<string, Type, Arguments, object> resolver)
        {
            // Builds a new map on each call. For each method it passes the translator's component
            // name, its closed generic type and the attribute, as a typed argument, to the
            // resolver.
            return _map.ToDictionary(
                x => x.Key,
                x => (IResultTranslator)resolver(x.Value.Name, x.Value.Type, x.Value.Arguments));
        }

        void IComponentModelDescriptor.BuildComponentModel(IKernel kernel, ComponentModel model)
        {
            // Methods returning void are skipped, and only the first translator attribute on a
            // return value is used.
            _map = model.Services
                .Concat(model.Services.SelectMany(s => s.GetInterfaces()))
                .Distinct()
                .SelectMany(t => t.GetMethods())
                .Where(x => x.ReturnType != typeof(void))
                .Select(method => new
                {
                    method,
                    Attribute = method.ReturnTypeCustomAttributes
                        .GetCustomAttributes(false)
                        .OfType<AbstractResultTranslatorAttribute>()
                        .FirstOrDefault()
                })
                .Where(x => x.Attribute != null)
                .ToDictionary(
                    x => x.method,
                    x => new TranslatorInfo(x.method, x.Attribute));

            model.ExtendedProperties.AddTyped(this);
            // AddFirst puts this interceptor ahead of the component's others, so it wraps them and
            // translates the value they finally return.
            model.Interceptors.AddFirst(new InterceptorReference(typeof(ResultTranslationInterceptor)));
        }

        void IComponentModelDescriptor.ConfigureComponentModel(IKernel kernel, ComponentModel model)
        {
        }

        private class TranslatorInfo
        {
            public TranslatorInfo(MethodInfo method, AbstractResultTranslatorAttribute attribute)
            {
                // For a method returning Order, the translator type becomes
                // IResultTranslator<Order>.
                Type = typeof(IResultTranslator<>).MakeGenericType(method.ReturnType);
                Name = attribute.GetTranslatorComponentName(method);
                Arguments = Arguments.FromTyped(new[] { attribute });
            }

            public Type Type { get; }

            public string Name { get; }

            public Arguments Arguments { get; }
        }
    }
}
