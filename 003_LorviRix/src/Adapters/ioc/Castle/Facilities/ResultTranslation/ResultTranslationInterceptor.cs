/*
 * Interceptor that runs the real call and then replaces its return value with the translated one
 * for methods in the map. Other methods pass through unchanged.
 */
using Castle.DynamicProxy;
using System.Collections.Generic;
using System.Reflection;

namespace LorviRix.Adapters.ioc.Castle.Facilities.ResultTranslation
{
    internal class ResultTranslationInterceptor : IInterceptor
    {
        private readonly IReadOnlyDictionary<MethodInfo, IResultTranslator> _translators;

        public ResultTranslationInterceptor(IReadOnlyDictionary<MethodInfo, IResultTranslator> translators)
        {
            _translators = translators;
        }

        public void Intercept(IInvocation invocation)
        {
            // The call runs first because translation needs its actual result. An exception from
            // the call propagates before any translation.
            invocation.Proceed();

            if (_translators.TryGetValue(invocation.Method, out var translator))
            {
                invocation.ReturnValue = translator.Translate(invocation.ReturnValue);
            }
        }
    }
}
