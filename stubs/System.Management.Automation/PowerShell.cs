// Plain stand-in for the PowerShell engine (a host program that Mono lacks): only the members the
// agent's PowerShellSession calls. A runspace is a working folder; PowerShell.Invoke runs the
// script text with /bin/sh there, its output lines become the output objects, and a non-zero exit
// or text on stderr becomes the error stream.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Management.Automation.Runspaces;

namespace System.Management.Automation
{
    public sealed class PowerShell : IDisposable
    {
        private readonly List<string> _scripts = new List<string>();

        private PowerShell()
        {
        }

        public static PowerShell Create() => new PowerShell();

        public Runspace Runspace { get; set; }

        public PSDataStreams Streams { get; } = new PSDataStreams();

        public bool HadErrors => Streams.Error.Count > 0;

        public PowerShell AddScript(string script)
        {
            _scripts.Add(script);
            return this;
        }

        public Collection<PSObject> Invoke()
        {
            var output = new Collection<PSObject>();
            foreach (var script in _scripts)
            {
                var info = new ProcessStartInfo("/bin/sh", "-s")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = Runspace?.WorkingDirectory ?? Directory.GetCurrentDirectory()
                };
                using (var process = Process.Start(info))
                {
                    process.StandardInput.Write(script);
                    process.StandardInput.Close();
                    var error = process.StandardError.ReadToEndAsync();
                    string line;
                    while ((line = process.StandardOutput.ReadLine()) != null)
                        output.Add(new PSObject(line));
                    process.WaitForExit();
                    if (error.Result.Length > 0 || process.ExitCode != 0)
                        Streams.Error.Add(new ErrorRecord(new RuntimeException(error.Result.Length > 0 ? error.Result.TrimEnd() : $"The script exited with code {process.ExitCode}.")));
                }
            }
            return output;
        }

        public void Dispose()
        {
        }
    }

    public sealed class PSDataStreams
    {
        public Collection<ErrorRecord> Error { get; } = new Collection<ErrorRecord>();
    }

    public class PSObject
    {
        public PSObject(object obj)
        {
            BaseObject = obj;
        }

        public object BaseObject { get; }

        public override string ToString() => BaseObject?.ToString();
    }

    public class ErrorRecord
    {
        public ErrorRecord(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }

        public override string ToString() => Exception.Message;
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace() => new Runspace();
    }

    /// <summary> The folder the scripts of one session run in. </summary>
    public sealed class Runspace : IDisposable
    {
        internal string WorkingDirectory { get; private set; }

        public void Open()
        {
            WorkingDirectory = Path.Combine(Path.GetTempPath(), "runspace-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(WorkingDirectory);
        }

        public void Dispose()
        {
            if (WorkingDirectory != null && Directory.Exists(WorkingDirectory))
                Directory.Delete(WorkingDirectory, true);
        }
    }
}
