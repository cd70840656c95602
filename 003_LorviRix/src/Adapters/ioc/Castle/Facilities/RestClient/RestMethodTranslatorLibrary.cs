/*
 * Builds and caches one translator per interface method. The method must carry WebInvokeAttribute.
 * Its route is the declaring type's BaseRouteAttribute value followed by the UriTemplate, and its
 * headers are gathered from HeaderAttributes on the interfaces, the type, the method and its
 * parameters. Task-returning methods go to the factory's generic async creator, all others to its
 * plain one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Web;
using System.Threading.Tasks;
using LorviRix.Base;
using LorviRix.Base.Extensions;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    internal class RestMethodTranslatorLibrary : IRestMethodTranslatorLibrary
    {
        /// <summary>
        /// Open generic factory method, closed over the task's result type in
        /// CreateAsyncTranslator.
        /// </summary>
        private static readonly MethodInfo CreateAsyncHandlerMethod =
            typeof(IRestMethodTranslatorFactory).GetMethod(nameof(IRestMethodTranslatorFactory.CreateAsyncRestMethodTranslator));
        
        private readonly ConcurrentDictionary<MethodInfo, IRestMethodTranslator> _methodMap;
        private readonly IRestMethodTranslatorFactory _translatorFactory;

        public RestMethodTranslatorLibrary(
            ConcurrentDictionary<MethodInfo, IRestMethodTranslator> methodMap,
            IRestMethodTranslatorFactory translatorFactory)
        {
            _methodMap = methodMap;
            _translatorFactory = translatorFactory;
        }

        public IRestMethodTranslator GetTranslator(MethodInfo method)
        {
            // Under concurrent calls CreateTranslator may run more than once for a method, but
            // only one result is stored and every caller gets that one.
            return _methodMap.GetOrAdd(method, CreateTranslator);
        }

        private IRestMethodTranslator CreateTranslator(MethodInfo method)
        {
            var attr = method.GetCustomAttribute<WebInvokeAttribute>();
            if (attr == null)
                throw new ArgumentException($"A rest method must be decorated with the {nameof(WebInvokeAttribute)}.", nameof(method));
            // E.g. BaseRoute "api/" and UriTemplate "users/{id}" give "api/users/{id}"; a missing
            // BaseRouteAttribute leaves just the template.
            var route = $"{method.DeclaringType?.GetCustomAttribute<BaseRouteAttribute>()?.Value}{attr.UriTemplate}";
            // The sequence always holds at least the type and the method, so the seedless
            // Aggregate never sees it empty. Sources merge in the order interfaces, type, method,
            // parameters, with AddOrUpdateRange settling duplicate names.
            var headers =
                method.DeclaringType.GetInterfaces()
                        .Concat(new ICustomAttributeProvider[] {method.DeclaringType, method})
                        .Concat(method.GetParameters())
                    .Select(GetHeaders)
                    .Aggregate((a, n) => a.AddOrUpdateRange(n));

            if (!typeof(Task).IsAssignableFrom(method.ReturnType))
            {
                return _translatorFactory.CreateRestMethodTranslator(method, attr.Method, route, headers);
            }
            return CreateAsyncTranslator(method.ReturnType, method, attr.Method, route, headers);
        }

        private IRestMethodTranslator CreateAsyncTranslator(Type taskType, MethodInfo method, string httpMethod, string routeTemplate, Dictionary<string, InterpolableString> headers)
        {
            // Task maps to object and Task<T> to T, e.g. Task<User> calls
            // CreateAsyncRestMethodTranslator<User>.
            var handler = CreateAsyncHandlerMethod.MakeGenericMethod(
                taskType == typeof(Task) ? typeof(object) : taskType.GetGenericArguments()[0]
            );
            return (IRestMethodTranslator)handler.Invoke(
                _translatorFactory,
                new object[] {method, httpMethod, routeTemplate, headers}
            );
        }

        private static Dictionary<string, InterpolableString> GetHeaders(ICustomAttributeProvider provider)
        {
            // A header with no value becomes "{name}" on a parameter, e.g. parameter token yields
            // "{token}", so the argument's value is sent; elsewhere it becomes an empty string.
            // Duplicate header names on one provider make ToDictionary throw.
            return provider.GetCustomAttributes(typeof(HeaderAttribute), true).Cast<HeaderAttribute>()
                .ToDictionary(x => x.Name, x => new InterpolableString(x.Value ?? (provider is ParameterInfo ? $"{{{((ParameterInfo)provider).Name}}}" : string.Empty)));
        }
    }
}
