namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Client arguments that also carry an authentication value string.
    /// </summary>
    public interface IAuthArgs : IRestClientArgs
    {
        string AuthValue { get; }
    }
}
