using System;
using System.Net;
using System.Threading;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Services;
using Newtonsoft.Json.Linq;
using Obrotro.AppLayering.Agent.Service.Services;
using Xunit;

namespace Agent.Tests
{
    public class PowerShellTests
    {
        public PowerShellTests()
        {
            Agent.Init();
        }

        [Fact]
        public void SessionLifeCycleOverJson()
        {
            var port = Agent.FreePort();
            Agent.Configure("WebHttpBinding", port);
            var user = Guid.NewGuid().ToString();
            Agent.Run("creds", "-guid:" + user, "-pwd:ps-pass");
            var auth = $"\"Username\":\"{user}\",\"Passcode\":\"ps-pass\"";
            var host = Agent.StartHost();
            try
            {
                var id = (string)Post(port, "CreatePowerShellSession", $"{{{auth},\"IdleTimeToLiveMinutes\":5,\"LockPerSession\":true}}")["SessionId"];

                Assert.Equal("[\"one\",\"two\"]", (string)Post(port, "InvokePowerShellScript", $"{{{auth},\"SessionId\":\"{id}\",\"Script\":\"echo one; echo two\"}}")["Result"]);
                var session = Post(port, "GetPowerShellSessions", $"{{{auth}}}")["Sessions"][0];
                Assert.Equal(id, (string)session["SessionId"]);
                Assert.Equal(300, (long)session["InitialIdleTimeToLiveSeconds"]);
                Assert.InRange((long)session["RemainingTimeToLiveSeconds"], 250, 300);

                Assert.Equal(JTokenType.Null, Post(port, "DestroyPowerShellSession", $"{{{auth},\"SessionId\":\"{id}\"}}")["Error"].Type);
                Assert.Contains("unknown or has expired", (string)Post(port, "InvokePowerShellScript", $"{{{auth},\"SessionId\":\"{id}\",\"Script\":\"echo x\"}}")["Error"]["Message"]);
            }
            finally
            {
                Agent.Stop(host);
            }
        }

        [Fact]
        public void ASessionIdlePastItsTimeToLiveIsGone()
        {
            var clock = new Clock();
            var manager = new PowerShellSessionManager(clock);
            var id = manager.CreateSession("user", "password", TimeSpan.FromMinutes(1), false);

            clock.UtcNow += TimeSpan.FromSeconds(50);
            manager.GetSession(id);
            clock.UtcNow += TimeSpan.FromSeconds(50);
            Assert.Equal(10, manager.GetAllSessions()[0].RemainingTimeToLiveSeconds);

            clock.UtcNow += TimeSpan.FromSeconds(11);
            Assert.Empty(manager.GetAllSessions());
            Assert.Throws<GlobalizedErrorException<InvalidSessionCategory>>(() => manager.GetSession(id));
        }

        [Fact]
        public void AFailingScriptIsThePowerShellError()
        {
            using (var session = new PowerShellSession("user", TimeSpan.FromMinutes(1), true, DateTime.UtcNow))
            {
                var error = Assert.Throws<GlobalizedErrorException<PowerShellExceptionCategory>>(() => session.Invoke("echo partial; echo broken >&2; exit 3", null));
                Assert.Equal("broken", error.CategoryData.Message);
                Assert.Equal("[\"kept\"]", session.Invoke("echo kept", null));
            }
        }

        private static JObject Post(int port, string operation, string body)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return JObject.Parse(client.UploadString($"http://localhost:{port}/json/{operation}", body));
            }
        }

        private class Clock : ICoreHelperService
        {
            public DateTime UtcNow { get; set; } = DateTime.UtcNow;
            public void ThreadSleep(TimeSpan timeout) => Thread.Sleep(timeout);
            public void ThreadPoolQueueWorkItem(WaitCallback waitCallback, object context) => ThreadPool.QueueUserWorkItem(waitCallback, context);
            public ITimer InvokeOnInterval(Action action, TimeSpan interval) => new TimerFacade(action, interval);
        }
    }
}
