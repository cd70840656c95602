/*
 * Runs shell commands in several shapes: it returns output lines, reports stderr, stdout and exit
 * code through out parameters, writes output to a file, or returns an ICompletedShellRun. It also
 * copies directories and creates fluent IShellRunner instances.
 */
using System.Collections.Generic;

namespace LorviRix.Interfaces
{
    public interface IShellRunService
    {
        IList<string> Run(string workingDirectory, string cmdStr, string cmdArgs, bool useShell = false, bool ignoreStdErr = false);
        bool Run(string workingDirectory, string cmdStr, string cmdArgs, out List<string> stdErr, out List<string> output, out int exitCode, int? millisecondsToWaitBeforeKill = null, bool logOuput = true);
        void Run(string workingDirectory, string cmdStr, string cmdArgs, string outputFilename, bool useShell = false, bool waitForExit = true, bool appendOutputFile = false, bool logOutput = true);
        ICompletedShellRun Run(string cmdString, string cmdArgs, bool logOutput = true, bool neverLogCmdArgs = false);
        void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool overwrite = false);
        /// <summary>
        /// The arguments come from a format string and its arguments.
        /// </summary>
        IShellRunner Create(string cmdString, string cmdArgsFormat, params object[] cmdArgsFormatArgs);
    }
}
