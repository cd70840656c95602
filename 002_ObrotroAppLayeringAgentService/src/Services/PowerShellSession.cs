using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    /// <summary>
    /// One PowerShell runspace that keeps its state between scripts until it is idle past its time
    /// to live. With a lock per session its scripts run one at a time.
    /// </summary>
    public class PowerShellSession : IDisposable
    {
        private readonly Runspace _runspace;
        private readonly object _lock = new object();
        private readonly bool _lockPerSession;

        public PowerShellSession(string username, TimeSpan idleTimeToLive, bool lockPerSession, DateTime now)
        {
            Id = Guid.NewGuid().ToString();
            Username = username;
            IdleTimeToLive = idleTimeToLive;
            _lockPerSession = lockPerSession;
            LastUsed = now;
            _runspace = RunspaceFactory.CreateRunspace();
            _runspace.Open();
        }

        public string Id { get; }

        public string Username { get; }

        public TimeSpan IdleTimeToLive { get; }

        public DateTime LastUsed { get; set; }

        public TimeSpan RemainingTimeToLive(DateTime now) => IdleTimeToLive - (now - LastUsed);

        /// <summary>
        /// Runs the script and returns its output objects as JSON, nested objects written down to
        /// resultObjectDepth levels (2 by default); a script error is the PowershellException error.
        /// </summary>
        public string Invoke(string script, int? resultObjectDepth)
        {
            lock (_lockPerSession ? _lock : new object())
            {
                using (var powerShell = PowerShell.Create())
                {
                    powerShell.Runspace = _runspace;
                    var output = powerShell.AddScript(script).Invoke();
                    if (powerShell.HadErrors)
                    {
                        GlobalizedErrorException.Throw(ErrorMessageId.PowershellException, new PowerShellExceptionCategory
                        {
                            Command = script,
                            Message = string.Join(Environment.NewLine, powerShell.Streams.Error.Select(e => e.ToString())),
                            ServerAddress = Environment.MachineName,
                            ExceptionType = powerShell.Streams.Error[0].Exception.GetType().Name
                        });
                    }
                    var results = new JArray(output.Select(o => o?.BaseObject == null ? JValue.CreateNull() : Limit(JToken.FromObject(o.BaseObject), resultObjectDepth ?? 2)));
                    return results.ToString(Formatting.None);
                }
            }
        }

        public void Dispose()
        {
            _runspace.Dispose();
        }

        /// <summary> The token with everything below depth levels written as its text. </summary>
        private static JToken Limit(JToken token, int depth)
        {
            if (!token.HasValues)
                return token;
            if (depth <= 0)
                return new JValue(token.ToString(Formatting.None));
            var limited = token.DeepClone();
            foreach (var child in limited.Children().ToList())
            {
                var value = child is JProperty property ? property.Value : child;
                value.Replace(Limit(value, depth - 1));
            }
            return limited;
        }
    }
}
