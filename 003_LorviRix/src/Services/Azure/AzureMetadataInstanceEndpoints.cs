using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;
using LorviRix.Adapters.ioc.Castle.Facilities.RestClient;
using LorviRix.Base.Extensions;
using LorviRix.Contract.CompositingEngine;
using LorviRix.Interfaces;
using LorviRix.Lifecycle;

namespace LorviRix.Services.Azure
{
    using System;
    using System.Reflection;
    using log4net;

    [JsonObject]
    public class AzureMetadataInstanceCompute   
    {
        public virtual string AzEnvironment { get; set; }
        public virtual StorageProfile StorageProfile { get; set; }
    }

    [JsonObject]
    public class StorageProfile
    {
        public ResourceDisk ResourceDisk { get; set; }
    }

    [JsonObject]
    public class ResourceDisk
    {
        public int Size { get; set; }
    }

    [ExcludeFromCodeCoverage]
    public class AzureMetadataInstanceComputeFactory : IAzureMetadataInstanceComputeFactory
    {
        private readonly IRestClientFactory _restClientFactory;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Relative route under the metadata server URI.
        /// </summary>
        public const string MetadataInstanceRoute = "instance/compute";
        public AzureMetadataInstanceComputeFactory(IRestClientFactory restClientFactory)
        {
            _restClientFactory = restClientFactory;
        }

        public AzureMetadataInstanceCompute Create()
        {
            try
            {
                // The client is disposed when the scope ends, including when Get throws.
                using(var client = _restClientFactory.ScopeResultOf(x => x.Create<IAzureMetadataService>(CompositingEngineConstants.MetadataServerUri)))
                {
                    var result = client.Value.Get<AzureMetadataInstanceCompute>(MetadataInstanceRoute);
                    Log.InfoFormat("Azure environment: {0}", result.AzEnvironment);
                    return result;
                }
            }
            catch (Exception e)
            {
                // Logged at Info because running outside Azure is expected. The whole exception
                // chain is joined with " ---> ".
                Log.InfoFormat("Unable to access azure metadata: {0}",
                    e.EnumerateChain().Select(x => x.Message).ToStringWithSeparator(" ---> "));

                // On any failure this returns an empty object whose properties are null, so
                // callers must handle a null AzEnvironment and StorageProfile.
                return new AzureMetadataInstanceCompute();
            }
        }
    }
}
