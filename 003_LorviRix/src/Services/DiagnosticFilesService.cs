/*
 * Exposes the diagnostic settings and turns the configured item lists into files to collect.
 * GetItemFiles and GetBinaryItemFiles search each item's location for files matching its patterns.
 * GetFiles copies those files into the diagnostics folder, naming them by prefix, hierarchy mode
 * and a counter against collisions, and appends each copied name to the caller's list of files to
 * compress. Every filesystem access goes through the file service.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LorviRix.ConfigurationSection;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    public class DiagnosticFilesService : IDiagnosticFilesService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IDiagnosticSettings _diagnosticSettings;
        private readonly IFileService _fileService;

        public DiagnosticFilesService(IDiagnosticSettings diagnosticSettings, IFileService fileService)
        {
            _diagnosticSettings = diagnosticSettings;
            _fileService = fileService;
        }

        public string CoreCopiesFolder => _diagnosticSettings.CoreCopiesFolder;
        public int CoreFilePrunePeriod => _diagnosticSettings.CoreFilePrunePeriod;
        public string DiagnosticsFolder => _diagnosticSettings.DiagnosticsFolder;
        public string TopFile => _diagnosticSettings.TopFile;
        public string ActiveMqFile => _diagnosticSettings.ActiveMqFile;
        public IList<ICustomCommand> CustomCommands => _diagnosticSettings.CustomCommandsList;
        public IList<IItemsWithSearchPattern> Items => _diagnosticSettings.ItemsList;

        /// <summary>
        /// Collected only when the caller asks for binaries.
        /// </summary>
        public IList<IItemsWithSearchPattern> BinaryItems => _diagnosticSettings.BinaryItemsList;

        /// <summary>
        /// One DiagFiles per configured binary item, carrying its matched files, prefix, hierarchy
        /// mode and its Value as the hierarchy root that GetFiles strips.
        /// </summary>
        public IList<DiagFiles> GetBinaryItemFiles()
        {
            var filesList = BinaryItems;
            Log.InfoFormat("Have {0} items in list", filesList.Count);
            return
                filesList.Select(
                    item => new DiagFiles()
                    {
                        Files = GetFileList(item),
                        DestPrefix = item.Prefix,
                        HierarchyPreservation = item.HierarchyPreservation,
                        HierarchyRoot = item.Value
                    })
                    .ToList();
        }

        /// <summary>
        /// Same shape as GetBinaryItemFiles, built from the regular item list.
        /// </summary>
        public IList<DiagFiles> GetItemFiles()
        {
            var filesList = Items;
            Log.InfoFormat("Have {0} items in list", filesList.Count);
            return
                filesList.Select(
                    item => new DiagFiles() { Files = GetFileList(item), DestPrefix = item.Prefix, HierarchyPreservation = item.HierarchyPreservation, HierarchyRoot = item.Value })
                    .ToList();
        }

        private IList<string> GetFileList(IItemsWithSearchPattern item)
        {
            var directory = item.Value;
            Log.InfoFormat("Searching directory '{0}' with search pattern '{1}'", directory, item.SearchPatterns);


            var fileFullNameList = new List<string>();

            // The search runs in the directory part of Value as returned by the file service; a
            // null result or a missing directory yields an empty list rather than an error.
            var path = _fileService.GetDirectoryName(directory);

            if (path != null && _fileService.DirectoryExists(path))
            {
                // Patterns are separated by '|', so "*.log|*.txt" runs two searches; a file
                // matching both is listed twice and later copied twice.
                var searchPatternArray = item.SearchPatterns.Split('|');

                var searchOption = item.Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

                foreach (var searchPattern in searchPatternArray)
                {
                    Log.InfoFormat("Searching for pattern '{0}' under path '{1}' with option {2}", searchPattern, path, searchOption);
                    fileFullNameList.AddRange(_fileService.DirectoryInfoGetFiles(path, searchPattern, searchOption).Select(f => f.FullName));
                }
            }

            return fileFullNameList;
        }

        public void GetFiles(string diagFolder, IList<string> filesToCompress, IList<DiagFiles> filesList)
        {
            foreach (var diagFile in filesList)
            {
                //now copy stuff
                foreach (var file in diagFile.Files)
                {
                    // With prefix "srv" the file /a/b.log becomes srv.b.log; without a prefix the
                    // bare file name is used, or the full path when the service returns null.
                    var destFileName = !string.IsNullOrEmpty(diagFile.DestPrefix) ? diagFile.DestPrefix + "." + _fileService.PathGetFileName(file) : (_fileService.PathGetFileName(file) ?? file);
                    var counter = 1;
                    switch (diagFile.HierarchyPreservation)
                    {
                        case HierarchyPreservation.Full:
                        case HierarchyPreservation.Flatten:
                            {
                                var dirName = _fileService.GetDirectoryName(file);
                                // The root is cut off only when the file's directory lies strictly
                                // below it by string prefix; otherwise the directory stays whole.
                                if (dirName.StartsWith(diagFile.HierarchyRoot) && dirName.Length > diagFile.HierarchyRoot.Length)
                                {
                                    dirName = dirName.Substring(diagFile.HierarchyRoot.Length);

                                    if (diagFile.HierarchyPreservation == HierarchyPreservation.Full)
                                    {
                                        var pathInDiag = _fileService.PathCombine(diagFolder, dirName);
                                        destFileName = _fileService.PathCombine(dirName, destFileName);
                                        _fileService.CreateDirectory(pathInDiag);
                                    }
                                }

                                // With root /var/log and file /var/log/app/x.log the directory
                                // becomes /app and the name _app_x.log; only '/' is replaced.
                                if (diagFile.HierarchyPreservation == HierarchyPreservation.Flatten)
                                    destFileName = dirName.Replace("/", "_") + "_" + destFileName;

                                break;
                            }
                    }

                    var newFilePath = destFileName;
                    // Adds a counter before the extension until the name is free, so if x.log
                    // exists the copy becomes x(1).log, then x(2).log.
                    while (_fileService.FileExistsAndCanRead(_fileService.PathCombine(diagFolder, newFilePath)))
                    {
                        newFilePath = _fileService.PathGetFileNameWithoutExtension(destFileName) + "(" + counter + ")" + _fileService.PathGetExtension(destFileName);
                        counter++;
                    }



                    var destFile = _fileService.PathCombine(diagFolder, newFilePath);

                    try
                    {
                        _fileService.FileCopy(file, destFile);
                        filesToCompress.Add(newFilePath);
                    }
                    catch (System.IO.FileNotFoundException e)
                    {
                        // A source file that vanished is logged and skipped and never added to the
                        // archive list; other copy errors propagate to the caller.
                        Log.WarnFormat(e.Message);
                    }
                }
            }
        }
    }
}
