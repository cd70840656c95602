/*
 * Describes where diagnostics are collected: folders, named files, custom commands and
 * search-pattern item lists. Methods turn those lists into DiagFiles entries.
 */
using System.Collections.Generic;
using LorviRix.ConfigurationSection;

namespace LorviRix.Interfaces
{
    public interface IDiagnosticFilesService
    {
        string CoreCopiesFolder { get; }
        int CoreFilePrunePeriod { get; }
        string DiagnosticsFolder { get; }
        string TopFile { get;}
        string ActiveMqFile { get; }
        IList<ICustomCommand> CustomCommands { get; }
        IList<IItemsWithSearchPattern> Items { get; }
        IList<IItemsWithSearchPattern> BinaryItems { get; }
        IList<DiagFiles> GetItemFiles();
        IList<DiagFiles> GetBinaryItemFiles();
        /// <summary>
        /// Returns nothing; its results go into the two lists the caller passes in.
        /// </summary>
        void GetFiles(string diagFolder, IList<string> filesToCompress, IList<DiagFiles> filesList);
    }
}
