/*
 * Fluent builder for one shell process. Each configuration call returns the runner, so settings
 * chain, and then Run or RunAsync yields an ICompletedShellRun.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace LorviRix.Interfaces
{
    /// <summary>
    /// Receives a single line of process output.
    /// </summary>
    public delegate void OutputHandler(string outputLine);

    public interface IShellRunner
    {
        IShellRunner IgnoreOutput(bool noOutputRedirect);
        IShellRunner HandleStdOut(OutputHandler handler);
        IShellRunner HandleStdErr(OutputHandler handler);
        IShellRunner HandleStdIn(Func<StreamWriter, Task> handler);
        IShellRunner LogOutput(bool logOutput, bool neverLogCmdArgs = false);
        IShellRunner WithWorkingDirectory(string workingDirectory);
        IShellRunner WithNice(int adjustment);
        IShellRunner WithCpuAffinity(params int[] cpuList);
        IShellRunner WithCancellation(CancellationToken ct);
        /// <summary>
        /// Defaults: no success predicate, a retry count of 1, and no preparation action.
        /// </summary>
        IShellRunner RetryOnError(Func<ICompletedShellRun, bool> isSuccessful = null, int retryCount = 1, Action prepareForRetry = null);
        ICompletedShellRun Run();
        bool Ran { get; }
        IShellRunner KillWhen(Func<bool> callback);
        IShellRunner WaitForExit(bool waitForExit);
        IShellRunner AtExit(Action action);
        IShellRunner NoWindow();
        Task<ICompletedShellRun> RunAsync();
    }
}
