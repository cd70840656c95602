using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorviRix.Base;
using LorviRix.Interfaces;

namespace LorviRix.Services
{
    /// <summary>
    /// Runs processes through Base.Shell.
    /// </summary>
    public class ShellRunService : IShellRunService
    {
        public IList<string> Run(string workingDirectory, string cmdStr, string cmdArgs, bool useShell = false, bool ignoreStdErr = false)
        {
            return Shell.Run(workingDirectory, cmdStr, cmdArgs, useShell, true, ignoreStdErr);
        }

        public bool Run(string workingDirectory, string cmdStr, string cmdArgs, out List<string> stdErr, out List<string> output, out int exitCode, int? millisecondsToWaitBeforeKill = null, bool logOuput = true)
        {
            return Shell.Run(workingDirectory, cmdStr, cmdArgs, out stdErr, out output, out exitCode, logOutput: logOuput, millisecondsToWaitBeforeKill: millisecondsToWaitBeforeKill);
        }

        public void Run(string workingDirectory, string cmdStr, string cmdArgs, string outputFilename, bool useShell = false, bool waitForExit = true, bool appendOutputFile = false, bool logOutput = true)
        {
            Shell.Run(workingDirectory, cmdStr, cmdArgs, outputFilename, useShell, waitForExit, appendOutputFile, logOutput);
        }

        public ICompletedShellRun Run(string cmdString, string cmdArgs, bool logOutput = true, bool neverLogCmdArgs = false)
        {
            return new ShellRunner(cmdString, cmdArgs).LogOutput(logOutput, neverLogCmdArgs).Run();
        }

        public void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool overwrite = false)
        {
            Shell.DirectoryCopy(sourceDirName, destDirName, copySubDirs, overwrite);
        }

        public IShellRunner Create(string cmdString, string cmdArgsFormat, params object[] cmdArgsFormatArgs)
        {
            var args = cmdArgsFormatArgs == null || cmdArgsFormatArgs.Length == 0
                ? cmdArgsFormat
                : string.Format(cmdArgsFormat, cmdArgsFormatArgs);
            return new ShellRunner(cmdString, args);
        }

        private class CompletedShellRun : ICompletedShellRun
        {
            public string Command { get; set; }
            public string CommandArgs { get; set; }
            public int ExitCode { get; set; }
            public IList<string> StdErr { get; } = new List<string>();
            public IList<string> StdOut { get; } = new List<string>();
        }

        /// <summary>
        /// One process run, set up step by step; Run starts it and collects its exit code and
        /// output lines.
        /// </summary>
        private class ShellRunner : IShellRunner
        {
            private readonly string _command;
            private readonly string _args;
            private string _prefix = string.Empty;
            private string _workingDirectory;
            private bool _noOutputRedirect;
            private bool _logOutput = true;
            private bool _neverLogCmdArgs;
            private bool _waitForExit = true;
            private bool _noWindow;
            private OutputHandler _stdOut;
            private OutputHandler _stdErr;
            private Func<StreamWriter, Task> _stdIn;
            private Func<bool> _killWhen;
            private Action _atExit;
            private CancellationToken _ct;
            private Func<ICompletedShellRun, bool> _isSuccessful = r => true;
            private int _retryCount;
            private Action _prepareForRetry;

            public ShellRunner(string command, string args)
            {
                _command = command;
                _args = args;
            }

            public bool Ran { get; private set; }

            public IShellRunner IgnoreOutput(bool noOutputRedirect) { _noOutputRedirect = noOutputRedirect; return this; }
            public IShellRunner HandleStdOut(OutputHandler handler) { _stdOut = handler; return this; }
            public IShellRunner HandleStdErr(OutputHandler handler) { _stdErr = handler; return this; }
            public IShellRunner HandleStdIn(Func<StreamWriter, Task> handler) { _stdIn = handler; return this; }
            public IShellRunner LogOutput(bool logOutput, bool neverLogCmdArgs = false) { _logOutput = logOutput; _neverLogCmdArgs = neverLogCmdArgs; return this; }
            public IShellRunner WithWorkingDirectory(string workingDirectory) { _workingDirectory = workingDirectory; return this; }
            public IShellRunner WithNice(int adjustment) { _prefix += $"nice -n {adjustment} "; return this; }
            public IShellRunner WithCpuAffinity(params int[] cpuList) { _prefix += $"taskset -c {string.Join(",", cpuList)} "; return this; }
            public IShellRunner WithCancellation(CancellationToken ct) { _ct = ct; return this; }
            public IShellRunner KillWhen(Func<bool> callback) { _killWhen = callback; return this; }
            public IShellRunner WaitForExit(bool waitForExit) { _waitForExit = waitForExit; return this; }
            public IShellRunner AtExit(Action action) { _atExit = action; return this; }
            public IShellRunner NoWindow() { _noWindow = true; return this; }

            public IShellRunner RetryOnError(Func<ICompletedShellRun, bool> isSuccessful = null, int retryCount = 1, Action prepareForRetry = null)
            {
                _isSuccessful = isSuccessful ?? (r => r.ExitCode == 0);
                _retryCount = retryCount;
                _prepareForRetry = prepareForRetry;
                return this;
            }

            public ICompletedShellRun Run()
            {
                var result = RunOnce();
                for (var retry = 0; retry < _retryCount && !_isSuccessful(result); retry++)
                {
                    _prepareForRetry?.Invoke();
                    result = RunOnce();
                }
                return result;
            }

            public Task<ICompletedShellRun> RunAsync()
            {
                return Task.Run(() => Run());
            }

            private ICompletedShellRun RunOnce()
            {
                var command = _command;
                var args = _args;
                if (_prefix.Length > 0)
                {
                    args = $"{_prefix.Substring(_prefix.IndexOf(' ') + 1)}{_command} {_args}";
                    command = _prefix.Substring(0, _prefix.IndexOf(' '));
                }

                var result = new CompletedShellRun { Command = _command, CommandArgs = _args };
                Shell.Run(_workingDirectory, command, args,
                    new HandlerOutput(result.StdErr, _stdErr), new HandlerOutput(result.StdOut, _stdOut),
                    out var exitCode, _noOutputRedirect, _waitForExit, _logOutput, _killWhen, _atExit,
                    neverLogCmdArgs: _neverLogCmdArgs, noWindow: _noWindow, stdInHandler: _stdIn, ct: _ct);
                result.ExitCode = exitCode;
                Ran = true;
                return result;
            }
        }

        /// <summary>
        /// Keeps each line and hands it to the handler, if any.
        /// </summary>
        private class HandlerOutput : IOutput
        {
            private readonly IList<string> _lines;
            private readonly OutputHandler _handler;

            public HandlerOutput(IList<string> lines, OutputHandler handler)
            {
                _lines = lines;
                _handler = handler;
            }

            public void Add(string line)
            {
                lock (_lines)
                    _lines.Add(line);
                _handler?.Invoke(line);
            }
        }
    }
}
