/*
 * Gathers diagnostic files into a folder, packs them into a .tgz archive and posts it to an upload
 * URL. GatherAndUpload clears the previous archive and diagnostics folders, runs each configured
 * custom command, and collects the files already in the diagnostics folder. It adds the configured
 * item files, plus binary items on request, through the diagnostic files service, compresses
 * everything with the compression service and uploads it with Upload. A static lock serializes
 * every call across all instances. The process current directory points at the application base
 * directory for the whole run and is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using LorviRix.Base;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Results;
using LorviRix.ConfigurationSection;
using LorviRix.Handlers.Exceptions;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    public class AgentGatherDiagnosticsService : IAgentGatherDiagnosticsService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static, so only one gather runs at a time in the process however many instances exist; a
        /// gather deletes and recreates shared folders and changes the process-wide current
        /// directory.
        /// </summary>
        private static readonly object _lock = new object();

        private readonly IFileService _fileService;
        private readonly IDiagnosticFilesService _diagnosticFilesService;
        private readonly IFileCompressionService _fileCompressionService;

        /// <summary>
        /// Folder where archives are written; a relative path given to the constructor is resolved
        /// against the application base directory, so it does not depend on the current directory.
        /// </summary>
        private readonly string _tgzLocation;

        public AgentGatherDiagnosticsService(IFileService fileService, IDiagnosticFilesService diagnosticFilesService, IFileCompressionService fileCompressionService, string path)
        {
            _fileService = fileService;
            _diagnosticFilesService = diagnosticFilesService;
            _fileCompressionService = fileCompressionService;
            _tgzLocation = Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        public string GatherAndUpload(string token, string uploadUrl, bool includeBinaries, string hostAddress, string acronym)
        {
            lock (_lock)
            {
                // Saved so the finally block can restore it even when a command, copy, compression
                // or upload throws.
                var originalDirectory = Directory.GetCurrentDirectory();
                try
                {
                    // Relative paths resolved during the gather then point into the application
                    // base directory.
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

                    var diagFolder = Path.IsPathRooted(_diagnosticFilesService.DiagnosticsFolder) ? _diagnosticFilesService.DiagnosticsFolder : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _diagnosticFilesService.DiagnosticsFolder);
                    var toDelete = new List<string> { _tgzLocation, diagFolder };
                    // Clears what an earlier run left so it is not packed into this archive; the
                    // same list is deleted again after a successful upload.
                    _fileService.DeleteFilesAndDirectories(toDelete);

                    // With acronym "AB" and host "host1" the name is AB_host1_ followed by the
                    // date as yyyyMMdd, an underscore, the time as HHmmss and .tgz; with a blank
                    // acronym the first part and its underscore are left out.
                    var fileName = string.IsNullOrWhiteSpace(acronym) ? string.Format("{0}_{1:yyyyMMdd}_{1:HHmmss}.tgz", hostAddress, DateTime.Now) : string.Format("{0}_{1}_{2:yyyyMMdd}_{2:HHmmss}.tgz", acronym, hostAddress, DateTime.Now);
                    if (!Directory.Exists(_tgzLocation))
                        Directory.CreateDirectory(_tgzLocation);
                    if (!Directory.Exists(diagFolder))
                        Directory.CreateDirectory(diagFolder);

                    var invalidPathChars = Path.GetInvalidPathChars();

                    // A failing command is recorded in an .error file in the diagnostics folder
                    // and the loop goes on with the next command.
                    foreach (var cc in _diagnosticFilesService.CustomCommands)
                    {
                        Log.InfoFormat("Running custom command: {0} {1} => '{2}'", cc.Command, cc.Args, cc.OutputFile);

                        try
                        {
                            Shell.Run(null, cc.Command, cc.Args, cc.OutputFile, false, true, false, true);
                        }
                        catch (Exception ex)
                        {
                            // The error file name is the command's Value with every invalid path
                            // character removed; a Value made only of such characters becomes
                            // empty, and then no error file is written.
                            var baseErrorFile = invalidPathChars.Aggregate(cc.Value, (current, invalidPathChar) => current.Replace(invalidPathChar.ToString(CultureInfo.InvariantCulture), string.Empty));

                            if (string.IsNullOrEmpty(baseErrorFile))
                            {
                                Log.WarnFormat("User Entered all invalid characters in Value argument ({0}).  Will NOT write errorfile.", cc.Value);
                            }
                            else
                            {
                                baseErrorFile = Path.Combine(diagFolder, $"{baseErrorFile}.error");
                                Log.WarnFormat("Failed to execute custom command '{0}' '{1}' => '{2}'.  Generating '{3}' file with exception information.", cc.Command, cc.Args, cc.OutputFile, baseErrorFile);
                                using (var file = new StreamWriter(baseErrorFile))
                                {
                                    file.WriteLine("Failed to execute custom command: {0} {1}", cc.Command, cc.Args);
                                    // For an ApplicationErrorException carrying
                                    // UnexpectedFailureCategory data, the stored message and
                                    // details are written before the full exception text.
                                    var applicationErrorException = ex as ApplicationErrorException;
                                    if (applicationErrorException != null)
                                    {
                                        var fc = applicationErrorException.GetCategoryData() as UnexpectedFailureCategory;
                                        if (fc != null)
                                        {
                                            file.WriteLine("Message: {0}", fc.ExceptionMessage);
                                            file.WriteLine("Details: {0}", fc.ExceptionDetails);
                                        }
                                    }
                                    file.WriteLine(ex);
                                }
                            }
                        }

                    }

                    // Starts the archive list with whatever the custom commands left in the
                    // diagnostics folder, as paths with the diagnostics folder text removed;
                    // GetFiles then appends the names of the files it copies in.
                    var filesToCompress = Directory.GetFiles(diagFolder, "*", SearchOption.AllDirectories).Select(x => x.Replace(diagFolder, "")).ToList();
                    _diagnosticFilesService.GetFiles(diagFolder, filesToCompress, _diagnosticFilesService.GetItemFiles());
                    if (includeBinaries)
                    {
                        _diagnosticFilesService.GetFiles(diagFolder, filesToCompress, _diagnosticFilesService.GetBinaryItemFiles());
                    }

                    var zipLocation = Path.Combine(_tgzLocation, fileName);
                    _fileCompressionService.Compress(zipLocation, filesToCompress, diagFolder);
                    var uploadFile = Path.Combine(uploadUrl, fileName);
                    // Blocks until the upload finishes; a failed upload surfaces here as an
                    // AggregateException, so the cleanup on the next line is skipped and the
                    // archive stays on disk.
                    var t = Upload(zipLocation, uploadUrl, token);
                    t.Wait();
                    _fileService.DeleteFilesAndDirectories(toDelete);
                    // The returned value is the upload URL combined with the archive name, not the
                    // server's response body.
                    return uploadFile;
                }
                finally
                {
                    Directory.SetCurrentDirectory(originalDirectory);
                }
            }
        }

        private static async Task<string> Upload(string file, string uploadUrl, string token)
        {
            Log.DebugFormat("Trying to upload file {0} to server at {1}", file, uploadUrl);
            // Sends one multipart part holding the archive under its file name, with the token in
            // a Token header on the content; a non-success status throws HttpRequestException,
            // otherwise the response body is returned.
            using (var client = new HttpClient())
            {
                using (var content = new MultipartFormDataContent("Upload----" + DateTime.Now.ToString(CultureInfo.InvariantCulture)))
                {
                    using (var filestream = File.OpenRead(file))
                    {
                        content.Headers.Add("Token", $"{token}");
                        content.Add(new StreamContent(filestream), Path.GetFileName(file), Path.GetFileName(file));

                        using (var message = await client.PostAsync(uploadUrl, content))
                        {
                            message.EnsureSuccessStatusCode();
                            var input = await message.Content.ReadAsStringAsync();
                            return input;
                        }
                    }
                }
            }
        }
    }
}
