/*
 * Azure metadata REST client: a GET on {path} with a fixed api-version, declared with the Metadata
 * header set to true.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using LorviRix.Adapters.ioc.Castle.Facilities.RestClient;

namespace LorviRix.Interfaces
{
    [BaseRoute("metadata")]
    [Header("Metadata", Value = "true")]
    public interface IAzureMetadataService : IRestClient
    {
        [WebInvoke(Method = "GET", UriTemplate = "{path}?api-version=2021-02-01")]
        T Get<T>(string path = null);
    }
}
