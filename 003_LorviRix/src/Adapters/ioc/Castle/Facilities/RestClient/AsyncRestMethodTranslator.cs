/*
 * Adapts REST method translation to interface methods that return Task or Task<T>. It takes an
 * untyped Task<object> and returns a Task<T>, which matches the proxied method's signature. It
 * also tells the base class which type the response body maps to.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    internal class AsyncRestMethodTranslator<T> : RestMethodTranslator, IAsyncRestMethodTranslator<T>
    {
        public AsyncRestMethodTranslator(
            System.Reflection.MethodInfo method,
            string httpMethod,
            string routeTemplate,
            Dictionary<string, Base.InterpolableString> headers)
            : base(method, httpMethod, routeTemplate, headers)
        {
        }

        public override object GetReturnValue(Task<object> task) => CastResult(task);

        /// <summary>
        /// A plain Task maps to void. Task&lt;X&gt; maps to its type argument X, so
        /// Task&lt;Order&gt; gives Order.
        /// </summary>
        protected internal override Type GetResponseType(Type returnType)
        {
            return returnType == typeof(Task)
                ? typeof(void)
                : returnType.GetGenericArguments()[0];
        }

        private async Task<T> CastResult(Task<object> task)
        {
            var res = await task;

            // This is a direct cast, so a result of any other type throws InvalidCastException
            // when the returned task is awaited.
            return (T)res;
        }
    }
}
