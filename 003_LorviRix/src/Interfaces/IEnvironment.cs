/*
 * Abstraction over System.Environment: special folders, environment variables, a 64-bit check and
 * the OS version.
 */
using System;

namespace LorviRix.Interfaces
{
    public interface IEnvironment
    {
        string GetFolderPath(Environment.SpecialFolder folder);
        string GetEnvironmentVariable(string variable);
        string ExpandEnvironmentVariables(string name);
        bool Is64BitOperatingSystem { get; }
        OperatingSystem OSVersion { get; }
    }
}
