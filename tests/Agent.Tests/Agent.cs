using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Agent.Tests
{
    /// <summary>
    /// Runs the built agent as a child process on a registry of its own (MONO_REGISTRY_PATH, set
    /// for this test process too before it first touches the registry).
    /// </summary>
    public static class Agent
    {
        public static readonly string RegistryPath = Path.Combine(Path.GetTempPath(), "agent-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary> The configuration folder of the children, where the https port bindings go. </summary>
        public static readonly string ConfigPath = Path.Combine(RegistryPath, "config");

        private static readonly string Netsh = Path.Combine(RepositoryRoot(), "stubs", "Netsh");

        public static readonly string Exe = Path.Combine(RepositoryRoot(), "002_ObrotroAppLayeringAgentService", "bin", "Debug", "Obrotro.AppLayering.Agent.Service.exe");

        public static string LogFile => Exe + ".log";

        public static readonly string ElmStandIn = Path.Combine(RepositoryRoot(), "stubs", "ElmStandIn", "bin", "Debug", "ElmStandIn.exe");

        /// <summary> The ELM stand-in on a free port with the account admin / elm-password. </summary>
        public static (Process Process, int Port) StartElm()
        {
            var port = FreePort();
            var process = Start("mono", ElmStandIn, port.ToString(), "admin", "elm-password");
            var line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("ELM stand-in"))
                throw new InvalidOperationException("The ELM stand-in did not start: " + line + process.StandardError.ReadToEnd());
            return (process, port);
        }

        static Agent()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryPath);
        }

        public static void Init()
        {
        }

        /// <summary> Runs a verb to its end; returns the exit code and what it printed. </summary>
        public static (int ExitCode, string Output) Run(params string[] args)
        {
            using (var process = Start("mono", Exe, args))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(60000))
                    process.Kill();
                return (process.ExitCode, output.Result + error.Result);
            }
        }

        /// <summary> The agent started as a console host; dispose to stop it. </summary>
        public static Process StartHost()
        {
            var process = Start("mono", Exe, "start");
            var line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("Hosting"))
                throw new InvalidOperationException("The agent did not start: " + line + process.StandardError.ReadToEnd());
            return process;
        }

        public static Process Start(string file, string first, params string[] args)
        {
            var info = new ProcessStartInfo(file, string.Join(" ", new[] { first }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(Exe)
            };
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = RegistryPath;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = ConfigPath;
            info.EnvironmentVariables["PATH"] = Netsh + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            return Process.Start(info);
        }

        public static void Stop(Process host)
        {
            if (!host.HasExited)
                host.Kill();
            host.WaitForExit();
            host.Dispose();
        }

        /// <summary>
        /// Runs body against the agent started over https on a port that addcert bound, with the
        /// credential user / password; any certificate is accepted meanwhile, and the port is
        /// unbound at the end.
        /// </summary>
        public static void WithHttpsAgent(int port, string user, string password, Action body)
        {
            Configure("WebHttpsBinding", port);
            Run("creds", "-guid:" + user, "-pwd:" + password);
            var host = StartHost();
            var validation = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            try
            {
                body();
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = validation;
                Stop(host);
                Run("delcert", "-port:" + port);
            }
        }

        /// <summary> Sets the agent's binding and port, as an administrator would. </summary>
        public static void Configure(string bindingType, int port)
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Obrotro.AppLayering.Agent.Contract.Constants.SettingsRegistryKeyPath))
            {
                key.SetValue("BindingType", bindingType);
                key.SetValue("ListeningPort", port);
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string RepositoryRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Agent.slnx")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
