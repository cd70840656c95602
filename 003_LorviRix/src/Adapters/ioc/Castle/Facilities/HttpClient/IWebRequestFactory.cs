namespace LorviRix.Adapters.ioc.Castle.Facilities.HttpClient
{
    /// <summary>
    /// Internal seam for creating a WebRequest for one URI.
    /// </summary>
    internal interface IWebRequestFactory
    {
        System.Net.WebRequest Create(System.Uri requestUri);
    }
}
