using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using LorviRix.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Turns one method call into a request, and its response back into the method's return value.
    /// </summary>
    interface IRestMethodTranslator
    {
        HttpRequestMessage CreateRequest(Uri baseUri, object[] arguments, JToken clientArgs, IJsonSerializer serializer);
        Task<object> HandleResponse(HttpResponseMessage response, IJsonSerializer serializer);
        object GetReturnValue(Task<object> task);
        CancellationToken GetCancellationToken(object[] args);
    }
}
