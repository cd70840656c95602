using System.Globalization;

namespace Obrotro.AppLayering.Agent.Service.Resources
{
    /// <summary>
    /// The agent's console texts from HyperVAgentResources.
    /// </summary>
    internal static class ResourceHelper
    {
        public static string GetString(string key)
        {
            return HyperVAgentResources.ResourceManager.GetString(key, HyperVAgentResources.Culture);
        }

        public static string FormatString(string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
