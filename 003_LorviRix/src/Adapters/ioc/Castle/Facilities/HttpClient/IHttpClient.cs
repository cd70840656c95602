namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    /// <summary>
    /// The signatures match HttpClient members, so the duck attribute can map this interface onto
    /// HttpClient.
    /// </summary>
    [LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping.Duck(typeof(System.Net.Http.HttpClient))]
    public interface IHttpClient
    {
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Net.Http.HttpCompletionOption completionOption, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<System.IO.Stream> GetStreamAsync(System.Uri requestUri);
    }
}
