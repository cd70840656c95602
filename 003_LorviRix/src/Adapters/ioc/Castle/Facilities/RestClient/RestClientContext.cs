/*
 * Holds extra headers keyed by name. The dictionary is created empty in the constructor and the
 * property never replaces it.
 */
using System.Collections.Generic;

namespace LorviRix.Adapters.ioc.Castle.Facilities.RestClient
{
    public class RestClientContext
    {
        public RestClientContext()
        {
            AdditionalHeaders = new Dictionary<string, string>();
        }

        public Dictionary<string, string> AdditionalHeaders { get; }
    }
}
