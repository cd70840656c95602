/*
 * Reads the "diagnostics" configuration section and exposes its settings to the rest of the
 * program through IDiagnosticSettings. ReadSection fetches the section from the application
 * configuration and throws if it is absent. Scalar settings are read straight from the element's
 * property bag, and the two folder paths are normalized to end in the platform directory
 * separator. Each of the six item collections is exposed twice: as the raw ItemCollection bound by
 * the configuration system, and as an interface-typed list that is built on first access and then
 * cached in a private field for the life of the section instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using log4net;
using System.Reflection;
using LorviRix.Base.Extensions;

namespace LorviRix.ConfigurationSection
{
    /// <summary>
    /// Diagnostics configuration section
    /// </summary>
    public class DiagnosticSettings : System.Configuration.ConfigurationSection, IDiagnosticSettings
    {
        #region Constants
            
        /// <summary>
        /// One logger shared by all instances, named after the declaring type so its output can be
        /// filtered per class.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The section must be declared under this name in the configuration file, because
        /// ReadSection looks it up by this value.
        /// </summary>
        private const string SectionName = "diagnostics";
        /// <summary>
        /// These names are also the ConfigurationProperty names and the indexer keys in the getters
        /// below, so a rename has to change the attribute and the constant together. MmBootItems,
        /// PkgItems and UepItems use literal names in both places instead.
        /// </summary>
        public const string CustomCommandsElementName = "customCommands";
        public const string ItemsElementName = "itemsToGather";
        public const string BinaryItemsElementName = "binaryItemsToGather";

        /// <summary>
        /// Lazily built snapshots of the collections. Each field stays null until its list property
        /// is first read. After that the same list is returned, even if the underlying
        /// configuration collection changes.
        /// </summary>
        private IList<ICustomCommand> _cachedCustomCommandsList;
        private IList<IItemsWithSearchPattern> _cachedItemsList;
        private IList<IItemsWithSearchPattern> _cachedBinaryItemsList;
        private IList<IItemsWithSearchPattern> _cachedMmBootItemsList;
        private IList<IItemsWithSearchPattern> _cachedPkgItemsList;
        private IList<IItemsWithSearchPattern> _cachedUepItemsList;

        #endregion

        /// <summary>
        /// Returns the current (first) diagnostics section defined in web.config
        /// </summary>
        /// <returns></returns>
        public static DiagnosticSettings ReadSection()
        {
            Log.InfoFormat("Reading section");

            // GetSection returns null when no section with this name is declared. A section
            // declared with a different handler type makes this cast throw InvalidCastException
            // instead.
            var section = (DiagnosticSettings)ConfigurationManager.GetSection(SectionName);
            // A missing section becomes a ConfigurationErrorsException that names the section, so
            // callers do not hit a null reference later.
            if (section == null)
                throw new ConfigurationErrorsException(
                    string.Format("Configuration section '{0}' not found.", SectionName));
            return section;
        }

        /// <summary>
        /// Path to the folder in which to store compressed core files
        /// </summary>
        [ConfigurationProperty("coreCopiesFolder", IsRequired = true)]
        public string CoreCopiesFolder
        {
            get
            {
                var folder = (string)this["coreCopiesFolder"];
                // The value is normalized on every read rather than stored, so callers can append
                // a file name directly. With '/' as the separator, "/var/cores" becomes
                // "/var/cores/", while "/var/cores/" is returned unchanged.
                return EnsureFolderHasTrailingSlash(folder);
            }
        }

        /// <summary>
        /// File move period in hours - how long to wait to grab a file so the Move process is complete
        /// </summary>
        [ConfigurationProperty("coreFilePrunePeriod", IsRequired = true)]
        public int CoreFilePrunePeriod { get { return (int)this["coreFilePrunePeriod"]; } }

        /// <summary>
        /// Path to the folder where all microapp diagnostics information resides
        /// </summary>
        [ConfigurationProperty("diagnosticsFolder", IsRequired = true)]
        public string DiagnosticsFolder
        {
            get
            {
                var folder = (string) this["diagnosticsFolder"];
                // Same normalization as CoreCopiesFolder, so values with and without a trailing
                // separator behave the same.
                return EnsureFolderHasTrailingSlash(folder);
            }
        }
        
        /// <summary>
        /// The filename to which to send diagnostics information from the database
        /// </summary>
        [ConfigurationProperty("databaseDumpFile", IsRequired = false)]
        [Obsolete("PELBENOR-44931 dump mysql databases into one-file-per-database")]
        public string DatabaseDumpFile { get { return (string)this["databaseDumpFile"]; } }
        
        /// <summary>
        /// The file the system_top_info.sh script should output to
        /// </summary>
        [ConfigurationProperty("topFile", IsRequired = true)]
        public string TopFile { get { return (string)this["topFile"]; } }

        /// <summary>
        /// The file the system_activemq_info.sh script should output to
        /// </summary>
        [ConfigurationProperty("activeMQFile", IsRequired = true)]
        public string ActiveMqFile { get { return (string)this["activeMQFile"]; } }
        
        #region config element getters

        /// <summary>
        /// The custom commands to execute on the shell and log the output for
        /// the custom commands collector
        /// </summary>
        [ConfigurationProperty("customCommands", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ItemCollection<CustomCommandElement>), AddItemName = "add")]
        public ItemCollection<CustomCommandElement> CustomCommands
        {
            // Fetches the collection through the base indexer by property name. The
            // ConfigurationCollection attribute makes the framework build it as an ItemCollection
            // whose entries are written as add elements.
            get { return (ItemCollection<CustomCommandElement>)this[CustomCommandsElementName]; }
        }

        /// <summary>
        /// Custom commands sections
        /// </summary>
        public IList<ICustomCommand> CustomCommandsList { get { return GetCachedCustomCommandsList(); } }

        /// <summary>
        /// The files and folders to gather information from for the files collector eg. file= /var/log/messages*
        /// </summary>
        [ConfigurationProperty("itemsToGather", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ItemCollection<ItemsWithSearchPatternElement>), AddItemName = "add")]
        public ItemCollection<ItemsWithSearchPatternElement> Items
        {
            get
            {
                return (ItemCollection<ItemsWithSearchPatternElement>)this[ItemsElementName];
            }
        }

        /// <summary>
        /// Items to Gather sections
        /// </summary>
        public IList<IItemsWithSearchPattern> ItemsList { get { return GetCachedItemsList(); } }

        /// <summary>
        /// Binary Files
        /// </summary>
        [ConfigurationProperty("binaryItemsToGather", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ItemCollection<ItemsWithSearchPatternElement>), AddItemName = "add")]
        public ItemCollection<ItemsWithSearchPatternElement> BinaryItems
        {
            get
            {
                // Binary entries use the same element type as Items, so they carry the same search
                // pattern, prefix, recursion and hierarchy options.
                return (ItemCollection<ItemsWithSearchPatternElement>)this[BinaryItemsElementName];
            }
        }

        /// <summary>
        /// Binary Items sections
        /// </summary>
        public IList<IItemsWithSearchPattern> BinaryItemsList { get { return GetCachedBinaryItemsList(); } }

        /// <summary>
        /// MM_Boot Files
        /// </summary>
        [ConfigurationProperty("mmBootItemsToGather", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ItemCollection<ItemsWithSearchPatternElement>), AddItemName = "add")]
        public ItemCollection<ItemsWithSearchPatternElement> MmBootItems
        {
            get
            {
                // Reads by a literal name, which must stay equal to the name in the
                // ConfigurationProperty attribute above.
                return (ItemCollection<ItemsWithSearchPatternElement>)this["mmBootItemsToGather"];
            }
        }

        /// <summary>
        /// Items to Gather sections
        /// </summary>
        public IList<IItemsWithSearchPattern> MmBootItemsList { get { return GetCachedMmBootItemsList(); } }

        /// <summary>
        /// PKG Files
        /// </summary>
        [ConfigurationProperty("pkgItemsToGather", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ItemCollection<ItemsWithSearchPatternElement>), AddItemName = "add")]
        public ItemCollection<ItemsWithSearchPatternElement> PkgItems
        {
            get
            {
                return (ItemCollection<ItemsWithSearchPatternElement>)this["pkgItemsToGather"];
            }
        }

        /// <summary>
        /// PKG Items sections
        /// </summary>
        public IList<IItemsWithSearchPattern> PkgItemsList { get { return GetCachedPkgItemsList(); } }

        /// <summary>
        /// UEP Files
        /// </summary>
        [ConfigurationProperty("uepFilesToGather", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ItemCollection<ItemsWithSearchPatternElement>), AddItemName = "add")]
        public ItemCollection<ItemsWithSearchPatternElement> UepItems
        {
            get
            {
                // The literal here must match the attribute above. It differs in wording from the
                // property name UepItems.
                return (ItemCollection<ItemsWithSearchPatternElement>)this["uepFilesToGather"];
            }
        }

        /// <summary>
        /// Items to Gather sections
        /// </summary>
        public IList<IItemsWithSearchPattern> UepItemsList { get { return GetCachedUepItemsList(); } }

        #endregion


        #region Misc getters

        /// <summary>
        /// Appends Path.DirectorySeparatorChar only when the value does not already end with it, so
        /// applying it twice gives the same result as applying it once.
        /// </summary>
        private string EnsureFolderHasTrailingSlash(string folder)
        {

            var directorySeparator = Path.DirectorySeparatorChar; 
            // Only the platform separator counts: on Linux, a value ending in a backslash still
            // gets '/' appended.
            if (!folder.EndsWith(directorySeparator.ToString(CultureInfo.InvariantCulture))) 
                folder = string.Format("{0}{1}", folder, directorySeparator); 
 
            return folder; 
        }

        /// <summary>
        /// The ?? assignment builds the list once. The first call finds the field null, enumerates
        /// CustomCommands and stores the result, and later calls return that same list instance.
        /// </summary>
        private IList<ICustomCommand> GetCachedCustomCommandsList()
        {
            // The typed range variable casts each element of the non-generic configuration
            // collection to ICustomCommand, which CustomCommandElement implements.
            return _cachedCustomCommandsList ??
                   (_cachedCustomCommandsList = (from ICustomCommand i in CustomCommands select i).ToList());
        }

        private IList<IItemsWithSearchPattern> GetCachedItemsList()
        {
            // Same build-once pattern for Items. An itemsToGather element with no entries yields
            // an empty list, which is cached like any other.
            return _cachedItemsList ??
                   (_cachedItemsList = (from IItemsWithSearchPattern i in Items select i).ToList());
        }

        private IList<IItemsWithSearchPattern> GetCachedBinaryItemsList()
        {
            return _cachedBinaryItemsList ??
                   (_cachedBinaryItemsList = (from IItemsWithSearchPattern i in BinaryItems select i).ToList());
        }

        private IList<IItemsWithSearchPattern> GetCachedMmBootItemsList()
        {
            // The cast to IItemsWithSearchPattern holds for every entry because the collection
            // only creates ItemsWithSearchPatternElement instances.
            return _cachedMmBootItemsList ??
                  (_cachedMmBootItemsList = (from IItemsWithSearchPattern i in MmBootItems select i).ToList());
        }

        private IList<IItemsWithSearchPattern> GetCachedPkgItemsList()
        {
            return _cachedPkgItemsList ??
                   (_cachedPkgItemsList = (from IItemsWithSearchPattern i in PkgItems select i).ToList());
        }

        private IList<IItemsWithSearchPattern> GetCachedUepItemsList()
        {
            return _cachedUepItemsList ??
                   (_cachedUepItemsList = (from IItemsWithSearchPattern i in  UepItems select i).ToList());
        }

        #endregion
    }
}
