/*
 * Describes settings for gathering diagnostics: folders, file names, custom commands to run, and
 * groups of items picked by search patterns. Each item group appears twice, once as a
 * configuration ItemCollection of elements and once as an IList of the matching interface.
 * HierarchyPreservation holds three choices, None, Flatten and Full, numbered 0 to 2.
 */
using System.Collections.Generic;
using System.Configuration;

namespace LorviRix.ConfigurationSection
{
    public enum HierarchyPreservation
    {
        None,
        Flatten,
        Full
    }

    /// <summary>
    /// A command to run with its value and arguments, plus where its output goes: an output file, a
    /// flag for appending to that file, and a flag for logging the output.
    /// </summary>
    public interface ICustomCommand
    {
        string Command { get; }
        string Value { get; }
        string Args { get; }
        string OutputFile { get; }
        bool AppendOutputFile { get; }
        bool LogOutput { get; }
    }

    public interface IDiagnosticSettings
    {
        string CoreCopiesFolder { get; }

        int CoreFilePrunePeriod { get; }

        string DiagnosticsFolder { get; }

        string TopFile { get; }

        string ActiveMqFile { get; }

        ItemCollection<CustomCommandElement> CustomCommands { get; }

        IList<ICustomCommand> CustomCommandsList { get; }

        ItemCollection<ItemsWithSearchPatternElement> Items { get; }

        IList<IItemsWithSearchPattern> ItemsList { get; }

        ItemCollection<ItemsWithSearchPatternElement> BinaryItems { get; }

        IList<IItemsWithSearchPattern> BinaryItemsList { get; }

        ItemCollection<ItemsWithSearchPatternElement> MmBootItems { get; }

        IList<IItemsWithSearchPattern> MmBootItemsList { get; }

        ItemCollection<ItemsWithSearchPatternElement> PkgItems { get; }

        IList<IItemsWithSearchPattern> PkgItemsList { get; }

        ItemCollection<ItemsWithSearchPatternElement> UepItems { get; }

        IList<IItemsWithSearchPattern> UepItemsList { get; }
    }

    public interface IItemsToGather
    {
        string Value { get; }
    }

    /// <summary>
    /// Adds search patterns, a prefix, a recursion flag and a hierarchy choice to the Value of an
    /// item to gather.
    /// </summary>
    public interface IItemsWithSearchPattern : IItemsToGather
    {
        string SearchPatterns { get; }
        string Prefix { get; }
        bool Recursive { get; }
        HierarchyPreservation HierarchyPreservation { get; }
    }
}
