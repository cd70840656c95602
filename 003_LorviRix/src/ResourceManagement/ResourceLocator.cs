/*
 * Looks up strings by key in one ResourceManager. It returns an empty string when the manager is
 * null, the key is missing or the value is empty, and it logs exceptions from the lookup instead
 * of throwing them.
 */
using System;
using System.Reflection;
using System.Resources;
using log4net;
using LorviRix.ResourceManagement.Interfaces;

namespace LorviRix.ResourceManagement
{
    public class ResourceLocator : IResourceLocator
    {
        private static readonly ILog Log =
            LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);

        private ResourceManager ResourceManager { get; set; }

        public ResourceLocator (ResourceManager resourceManager)
        {
            ResourceManager = resourceManager;
        }

        public string GetString (string key)
        {
            string str = null;
            try
            {
                if (ResourceManager != null)
                    str = ResourceManager.GetString (key);
            }
            catch (Exception ex)
            {
                Log.ErrorFormat ("Failed to load resource string '{0}' EXCP: {1}", key, ex.Message);
            }

            return string.IsNullOrEmpty (str) ? string.Empty : str;
        }
    }
}
