/*
 * Maps the "hookConfig" section of the application configuration. It holds a required statistics
 * connection string, an optional source, and a default collection of hook assemblies, each listing
 * installer, interceptor-action and hook types by name. It also holds lists of services and
 * proxies whose methods are chosen by include and exclude patterns. Every property reads its raw
 * value from the element indexer on each access. ToMap turns the services list into a lookup from
 * loaded Type to pattern lists and skips names that don't load.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using LorviRix.Base;

namespace LorviRix.Hooks
{
    public class HookConfigurationSection : System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// HookStartupService looks the section up under this name, so the configuration element
        /// must use it too.
        /// </summary>
        public const string SectionName = "hookConfig";

        /// <summary>
        /// Being the default collection, &lt;assembly&gt; items sit directly inside the section
        /// element, with no &lt;assemblies&gt; wrapper.
        /// </summary>
        [ConfigurationProperty("assemblies", IsRequired = false, IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(HookAssemblyConfigurationElement), AddItemName = "assembly")]
        public ConfigurationElementCollection<HookAssemblyConfigurationElement> Assemblies
        {
            get
            {
                var value = (ConfigurationElementCollection<HookAssemblyConfigurationElement>)this["assemblies"];

                return value;
            }
        }

        /// <summary>
        /// Required, so loading the section raises a configuration error when this attribute is
        /// absent.
        /// </summary>
        [ConfigurationProperty("statsDbConnString", IsRequired = true)]
        public string StatsDbConnString
        {
            get
            {
                var value = (string)this["statsDbConnString"];

                return value;
            }
        }

        [ConfigurationProperty("source", IsRequired = false)]
        public string Source
        {
            get
            {
                var value = (string)this["source"];

                return value;
            }
        }

        /// <summary>
        /// Not the default collection, so items must be wrapped in &lt;servicesToIntercept&gt; and
        /// added as &lt;serviceToIntercept&gt;.
        /// </summary>
        [ConfigurationProperty("servicesToIntercept", IsRequired = false, IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(HookInstallerConfigurationElement), AddItemName = "serviceToIntercept")]
        public ConfigurationElementCollection<ServiceToInterceptConfigurationElement> ServicesToIntercept
        {
            get
            {
                var value = (ConfigurationElementCollection<ServiceToInterceptConfigurationElement>)this["servicesToIntercept"];

                return value;
            }
        }

        /// <summary>
        /// Same shape as ServicesToIntercept, wrapped in &lt;proxiesToIntercept&gt; with
        /// &lt;proxyToIntercept&gt; items.
        /// </summary>
        [ConfigurationProperty("proxiesToIntercept", IsRequired = false, IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(HookInstallerConfigurationElement), AddItemName = "proxyToIntercept")]
        // ReSharper disable once UnusedMember.Global
        public ConfigurationElementCollection<ServiceToInterceptConfigurationElement> ProxiesToIntercept
        {
            get
            {
                var value = (ConfigurationElementCollection<ServiceToInterceptConfigurationElement>)this["proxiesToIntercept"];

                return value;
            }
        }
    }

    public class HookAssemblyConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// The path HookStartupService passes to Assembly.LoadFrom. It is required on every
        /// &lt;assembly&gt;.
        /// </summary>
        [ConfigurationProperty("location", IsRequired = true)]
        public string Location
        {
            get
            {
                var value = (string)this["location"];

                return value;
            }
        }
        
        /// <summary>
        /// The default collection of this element, so &lt;installer&gt; items go straight inside
        /// &lt;assembly&gt;. Each names a Windsor installer type to instantiate and run.
        /// </summary>
        [ConfigurationProperty("installers", IsRequired = false, IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(HookInstallerConfigurationElement), AddItemName = "installer")]
        public ConfigurationElementCollection<HookInstallerConfigurationElement> HookInstallers
        {
            get
            {
                var value = (ConfigurationElementCollection<HookInstallerConfigurationElement>)this["installers"];

                return value;
            }
        }

        /// <summary>
        /// Each named type is registered as an IInterceptorAction component.
        /// </summary>
        [ConfigurationProperty("interceptoractions", IsRequired = false, IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(HookInstallerConfigurationElement), AddItemName = "interceptoraction")]
        public ConfigurationElementCollection<HookInstallerConfigurationElement> Actions
        {
            get
            {
                var value = (ConfigurationElementCollection<HookInstallerConfigurationElement>)this["interceptoractions"];

                return value;
            }
        }

        /// <summary>
        /// Each named type is registered as an IHook component.
        /// </summary>
        [ConfigurationProperty("hooks", IsRequired = false, IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(HookInstallerConfigurationElement), AddItemName = "hook")]
        public ConfigurationElementCollection<HookInstallerConfigurationElement> Hooks
        {
            get
            {
                var value = (ConfigurationElementCollection<HookInstallerConfigurationElement>)this["hooks"];

                return value;
            }
        }
    }

    public class ServiceToInterceptConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string Type
        {
            get
            {
                var value = (string)this["type"];

                return value;
            }
        }
        
        [ConfigurationProperty("methodsToIntercept", IsRequired = false, IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(MethodToInterceptConfigurationElement), AddItemName = "methodToIntercept")]
        public ConfigurationElementCollection<MethodToInterceptConfigurationElement> MethodsToIntercept
        {
            get
            {
                var value = (ConfigurationElementCollection<MethodToInterceptConfigurationElement>)this["methodsToIntercept"];

                return value;
            }
        }
    }

    public class MethodToInterceptConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// An entry that omits patternType counts as an include.
        /// </summary>
        [ConfigurationProperty("patternType", IsRequired = false, DefaultValue = PatternType.Include)]
        public PatternType PatternType
        {
            get
            {
                var value = (PatternType)this["patternType"];

                return value;
            }
        }

        /// <summary>
        /// Kept as text. ToMap only groups these strings by PatternType and does not parse them.
        /// </summary>
        [ConfigurationProperty("pattern", IsRequired = true)]
        public string Pattern
        {
            get
            {
                var value = (string)this["pattern"];

                return value;
            }
        }
    }

    public class HookInstallerConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string Type
        {
            get
            {
                var value = (string)this["type"];

                return value;
            }
        }

        /// <summary>
        /// When blank, the type is looked up in the enclosing hook assembly. Otherwise the assembly
        /// at this path is loaded and searched instead.
        /// </summary>
        [ConfigurationProperty("location", IsRequired = false)]
        public string Location
        {
            get
            {
                var value = (string)this["location"];

                return value;
            }
        }
    }

    public static class ServicesToInterceptExtension
    {
        /// <summary>
        /// Example: a service with Get.* as include and Save as exclude maps to Include [Get.*] and
        /// Exclude [Save]. A service with no patterns gets Include [.*] and an empty Exclude.
        /// </summary>
        public static ConcurrentDictionary<Type, ConcurrentDictionary<PatternType, System.Collections.Generic.IList<string>>> ToMap(this ConfigurationElementCollection<ServiceToInterceptConfigurationElement> config)
        {
            var map = new ConcurrentDictionary<Type, ConcurrentDictionary<PatternType, IList<string>>>();

            foreach (ServiceToInterceptConfigurationElement serviceConfigElem in config)
            {
                Type serviceType = null;

                try
                {
                    // An unqualified name is searched only in the calling assembly and mscorlib,
                    // so other types need an assembly-qualified name. A name that isn't found
                    // gives null, and the catch covers exceptions GetType may still raise. Either
                    // way the entry is skipped.
                    serviceType = Type.GetType(serviceConfigElem.Type, false);
                }
                catch (Exception ex)
                {
                    Log.WarnFormat(string.Format("Unable to load '{0}'.  The Performance Interceptor will NOT be attached to it.", serviceConfigElem.Type), ex);
                }

                if (serviceType == null)
                {
                    continue;
                }

                // The indexer overwrites, so a type listed twice keeps only its last entry's
                // patterns.
                map[serviceType] = new ConcurrentDictionary<PatternType, IList<string>>();
                map[serviceType][PatternType.Include] = GetPatterns(serviceConfigElem.MethodsToIntercept, PatternType.Include);
                map[serviceType][PatternType.Exclude] = GetPatterns(serviceConfigElem.MethodsToIntercept, PatternType.Exclude);
            }

            return map;
        }

        private static IList<string> GetPatterns(ConfigurationElementCollection<MethodToInterceptConfigurationElement> methodsToIntercept, PatternType patternType)
        {
            // Keeps configuration order within the chosen pattern type.
            var patterns = methodsToIntercept.Where(p => p.PatternType == patternType).Select(p => p.Pattern).ToList();

            // A service with only excludes, or no patterns, still gets a catch-all include.
            if (patternType == PatternType.Include && patterns.Count == 0)
            {
                patterns.Add(".*");
            }

            return patterns;
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
