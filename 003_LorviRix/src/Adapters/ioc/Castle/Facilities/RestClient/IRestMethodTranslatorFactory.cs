using System;
using System.Collections.Generic;
using System.Reflection;
using LorviRix.Base;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Builds per-method translators from the HTTP method, route template and interpolable headers,
    /// in sync and async forms.
    /// </summary>
    interface IRestMethodTranslatorFactory : IDisposable
    {
        IRestMethodTranslator CreateRestMethodTranslator(MethodInfo method, string httpMethod, string routeTemplate, Dictionary<string, InterpolableString> headers);
        IAsyncRestMethodTranslator<T> CreateAsyncRestMethodTranslator<T>(MethodInfo method, string httpMethod, string routeTemplate, Dictionary<string, InterpolableString> headers);
    }
}
