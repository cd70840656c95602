/*
 * Starts external processes and collects their output, with a directory copy helper alongside.
 * Each Run overload ends in the IOutput-based one. That overload starts the process, reads stdout
 * and stderr line by line on background tasks, optionally feeds stdin, and waits, with a timeout
 * kill, a kill condition and cancellation available. The two overloads above it turn stderr lines
 * or a nonzero exit code into a GlobalizedErrorException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Resources;

namespace LorviRix.Base
{
    internal static class Shell
    {
        public static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Returns the stdout lines. With waitForExit false the exit code stays 0, so only stderr
        /// lines can cause the error. With useShell true nothing is redirected and both lists stay
        /// empty.
        /// </summary>
        public static IList<string> Run(
            string workingDirectory,
            string cmdStr,
            string cmdArgs,
            bool useShell = false,
            bool waitForExit = true,
            bool ignoreStdErr = false
        )
        {
            var stdErrLines = new List<string>();
            var outputLines = new List<string>();
            int exitCode;
            Run(workingDirectory, cmdStr, cmdArgs, out stdErrLines, out outputLines, out exitCode,
                useShell, true, waitForExit);
            // Parsed as (!ignoreStdErr && any stderr) || exitCode != 0, so a nonzero exit code
            // fails even when ignoreStdErr is set.
            if (!ignoreStdErr && stdErrLines.Any() || exitCode != 0)
            {
                throw GlobalizedErrorException.Create(
                    ErrorMessageId.ExternalToolFailure,
                    new ExternalToolFailure
                    {
                        Call = cmdStr,
                        Args = cmdArgs,
                        Output = outputLines.ToStringWithSeparator(" "),
                        Error = stdErrLines.ToStringWithSeparator("\n"),
                        ErrorCode = exitCode
                    }
                );
            }
            return outputLines;
        }
        /// <summary>
        /// Without an output file this is the overload above with stdout discarded. With one,
        /// stdout lines are written to the file, created or appended. Any stderr line or a nonzero
        /// exit code then throws an UnexpectedFailure error carrying those lines and the code.
        /// </summary>
        public static void Run(
            string workingDirectory,
            string cmdStr,
            string cmdArgs,
            string outputFilename,
            bool useShell = false,
            bool waitForExit = true,
            bool appendOutputFile = false,
            bool logOutput = true
        )
        {
            if (String.IsNullOrEmpty(outputFilename))
                Run(workingDirectory, cmdStr, cmdArgs, useShell, waitForExit, false);
            else
            {
                int exitCode;
                // stdOutput collects the process's stderr, since it is passed in the stdErr
                // position below; stdout goes to the file.
                var stdOutput = new List<string>();
                var streamOutput = new FileStream(
                    outputFilename
                    , appendOutputFile ? FileMode.Append : FileMode.Create);
                var outputFile = new StreamWriter(streamOutput);
                Run(
                    workingDirectory,
                    cmdStr,
                    cmdArgs,
                    new StringOutput(stdOutput),
                    new StreamWriterOutput(outputFile),
                    out exitCode,
                    useShell,
                    true,
                    logOutput);
                // StreamWriterOutput already flushes each line; closing here releases the file
                // before any error is thrown.
                streamOutput.Flush();
                streamOutput.Close();
                if (stdOutput.Any() || exitCode != 0)
                {
                    throw GlobalizedErrorException.Create(
                        ErrorMessageId.UnexpectedFailure,
                        new UnexpectedFailureCategory
                            {
                                ExceptionMessage = stdOutput.ToStringWithSeparator("\n"),
                                ExceptionDetails = exitCode.ToString(CultureInfo.InvariantCulture)
                            }
                        );
                }
            }
        }
        /// <summary>
        /// Wraps new lists as outputs and returns the core overload's flag; a nonzero exit code
        /// alone still returns true.
        /// </summary>
        public static bool Run(
            string workingDirectory,
            string cmdStr, 
            string cmdArgs,
            out List<string> stdErr,
            out List<string> output,
            out int exitCode,
            bool useShell = false,
            bool logOutput = true,
            bool waitForExit = true,
            int? millisecondsToWaitBeforeKill = null
        )
        {
            stdErr = new List<string>();
            output = new List<string>();
            return Run(
                workingDirectory,
                cmdStr,
                cmdArgs,
                new StringOutput(stdErr),
                new StringOutput(output),
                out exitCode,
                useShell,
                waitForExit,
                logOutput,
                millisecondsToWaitBeforeKill: millisecondsToWaitBeforeKill);
        }
        /// <summary>
        /// Returns false only when an exception was caught or when a timeout killed the process;
        /// otherwise it returns true whatever the exit code. A caught exception sets exitCode to 1
        /// and adds the message to stdErr; a timeout kill leaves exitCode at 0. With waitForExit
        /// false it returns right after starting, without waiting for the reader tasks.
        /// </summary>
        public static bool Run(
            string workingDirectory,
            string cmdStr,
            string cmdArgs,
            IOutput stdErr,
            IOutput output,
            out int exitCode,
            bool useShell = false,
            bool waitForExit = true,
            bool logOutput = true,
            Func<bool> killWhen = null,
            Action atExit = null,
            int? millisecondsToWaitBeforeKill = null,
            bool neverLogCmdArgs = false,
            bool noWindow = false,
            Func<StreamWriter, Task> stdInHandler = null,
            CancellationToken ct = default(CancellationToken)
        )
        {
            var success = true;
            exitCode = 0;
            Process proc = null;
            IDisposable ctRegistration = null;
            try
            {
                Log.DebugFormat("EXEC({2}): {0} {1}", cmdStr, neverLogCmdArgs ? "*************" : cmdArgs,
                    (waitForExit ? "sync" : "async"));
                // UseShellExecute is false in every case; useShell only turns off redirection, so
                // output and stdErr receive no lines from the child.
                var startInfo =
                    new ProcessStartInfo
                    {
                        FileName = cmdStr,
                        Arguments = cmdArgs,
                        UseShellExecute = false,
                        RedirectStandardOutput = !useShell,
                        RedirectStandardError = !useShell,
                        RedirectStandardInput = !useShell,
                        WorkingDirectory = workingDirectory ?? Directory.GetCurrentDirectory(),
                        CreateNoWindow = noWindow
                    };
                proc = new System.Diagnostics.Process();
                proc.StartInfo = startInfo;
                if (atExit != null)
                {
                    proc.EnableRaisingEvents = true;
                    proc.Exited += (o, s) => atExit();
                }
                proc.Start();
                // A token that is already cancelled runs Kill at once.
                ctRegistration = ct.Register(proc.Kill);
                Log.DebugFormat(
                    "EXEC: Start");
                Task bgTask = null;
                if (!useShell)
                {
                    // Both pipes are drained at the same time, so a child that fills its stderr
                    // pipe cannot stall while stdout is read. The default stdin handler does
                    // nothing, after which stdin is closed and the child sees end of input.
                    var standardOutput = ReadStdOutput(proc.StandardOutput, killWhen, output, logOutput, proc);
                    var standardError = ReadStdErr(proc.StandardError, stdErr, logOutput);
                    var standardIn = WriteStdIn(proc.StandardInput, stdInHandler ?? (x => Task.FromResult(0)));
                    bgTask = Task.WhenAll(standardOutput, standardError, standardIn);
                }
                if (waitForExit)
                {
                    Log.DebugFormat("EXEC: wait for exit");
                    // Example: with 5000, a process still running after 5 s is killed, and false
                    // is returned without reading its exit code.
                    if (millisecondsToWaitBeforeKill != null)
                    {
                        proc.WaitForExit(millisecondsToWaitBeforeKill.Value);
                        if (!proc.HasExited)
                        {
                            Log.DebugFormat("EXEC: Killing hung process after {0}ms", millisecondsToWaitBeforeKill);
                            proc.Kill();
                            return false;
                        }
                    }
                    else
                    {
                        proc.WaitForExit();
                    }
                    // Waiting for the readers as well means output and stdErr hold every line
                    // before the exit code is read.
                    if (bgTask != null)
                        Task.WaitAll(bgTask);
                    exitCode = proc.ExitCode;
                    if (logOutput)
                        Log.InfoFormat("EXEC: Done - Exit Code:  {0}", exitCode);
                }
                else
                {
                    Log.DebugFormat("EXEC:  Not waiting for exit");
                }
            }
            catch (Exception exc)
            {
                // Failures such as a missing program or a faulted reader are reported through
                // stdErr and exitCode instead of propagating; reader faults arrive wrapped in
                // AggregateException.
                success = false;
                exitCode = 1;
                stdErr.Add(exc.Message);
                Log.ErrorFormat(
                    "RunShell({0}) - EXCP: {1}",
                    cmdStr,
                    exc);
            }
            finally
            {
                // Runs on every path, including the timeout return.
                ctRegistration?.Dispose();
                proc?.Dispose();
            }
            return success;
        }
        /// <summary>
        /// Reads stderr to its end on a pool thread, adding each line, then disposes the reader.
        /// </summary>
        private static Task ReadStdErr(StreamReader standardError, IOutput stdErr, bool logOutput)
        {
            return Task.Run(async () =>
            {
                using (standardError)
                {
                    while (!standardError.EndOfStream)
                    {
                        var line = await standardError.ReadLineAsync();
                        if (logOutput)
                            Log.Info("EXEC: " + line);
                        stdErr.Add(line);
                    }
                }
            });
        }
        private static Task ReadStdOutput(StreamReader sr, Func<bool> killWhen, IOutput output, bool logOutput, Process proc)
        {
            return Task.Run(async () =>
            {
                using (sr)
                {
                    var killRequested = false;
                    while (!sr.EndOfStream)
                    {
                        var line = await sr.ReadLineAsync();
                        if (logOutput)
                            Log.Info("EXEC: " + line);
                        output.Add(line);
                        // killWhen is polled after each stdout line until it first returns true;
                        // the process is killed once and reading goes on until the pipe ends.
                        if (!killRequested && killWhen != null && killWhen())
                        {
                            killRequested = true;
                            Log.InfoFormat("Process kill requested.");
                            proc.Kill();
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Disposing the writer after the handler finishes closes the child's stdin.
        /// </summary>
        private static Task WriteStdIn(StreamWriter standardIn, Func<StreamWriter, Task> handler)
        {
            return Task.Run(async () =>
            {
                using (standardIn)
                {
                    await handler(standardIn);
                }
            });
        }

        /// <summary>
        /// Copies one directory's files into another, creating the destination if needed. With
        /// copySubDirs it repeats for each subdirectory with the same flags. With overwrite false,
        /// an existing destination file makes CopyTo throw IOException.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs,
            bool overwrite = false)
        {
            var sourceDir = new DirectoryInfo(sourceDirName);
            var dirs = sourceDir.GetDirectories();
            if (!sourceDir.Exists)
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            if (!Directory.Exists(destDirName))
                Directory.CreateDirectory(destDirName);
            var files = sourceDir.GetFiles();
            foreach (var file in files)
            {
                var tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, overwrite);
            }
            if (!copySubDirs)
                return;
            foreach (var subdir in dirs)
            {
                var tempPath = Path.Combine(destDirName, subdir.Name);
                DirectoryCopy(subdir.FullName, tempPath, copySubDirs, overwrite);
            }
        }
    }
}
