using System;
using Castle.MicroKernel;
using Newtonsoft.Json;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    /// <summary>
    /// Every method returns the configuration so calls chain. The factory overload lets settings
    /// depend on the kernel.
    /// </summary>
    public interface IRestClientComponentConfiguration
    {
        IRestClientComponentConfiguration WithErrorHandler<TErrorHandler>()
            where TErrorHandler : IRestErrorResponseHandler;

        IRestClientComponentConfiguration WithSerializerSettings(JsonSerializerSettings settings);
        IRestClientComponentConfiguration WithSerializerSettings(Func<IKernel,JsonSerializerSettings> settingsFactory);
    }
}
