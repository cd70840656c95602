/*
 * A finished shell run: the command, its arguments, the exit code, and the stderr and stdout
 * lines.
 */
using System.Collections.Generic;

namespace LorviRix.Interfaces
{
    public interface ICompletedShellRun
    {
        string Command { get; }
        string CommandArgs { get; }
        int ExitCode { get; }
        IList<string> StdErr { get; }
        IList<string> StdOut { get; }
    }
}
