/*
 * Asks an agent to gather diagnostics and upload them to a given URL, optionally including
 * binaries, and returns a string.
 */
using System.ServiceModel;
using LorviRix.Adapters.ioc.Castle.Facilities.RestClient;
using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;

namespace LorviRix.Interfaces
{
    /// <summary>
    /// Calls agent to gather diagnostics.
    /// </summary>
    public interface IAgentGatherDiagnosticsService
    {
        string GatherAndUpload(string token, string uploadUrl, bool includeBinaries, string hostAddress, string acronym);
    }
}
