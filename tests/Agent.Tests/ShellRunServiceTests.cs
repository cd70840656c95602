using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Interfaces;
using LorviRix.Resources;
using LorviRix.Services;
using Xunit;

namespace Agent.Tests
{
    public class ShellRunServiceTests
    {
        [Fact]
        public void RunsARealCommandAndReportsItsOutputAndExitCode()
        {
            var run = new ShellRunService().Run("/bin/sh", "-c \"echo one; echo two >&2; exit 3\"");

            Assert.Equal(new[] { "one" }, run.StdOut);
            Assert.Equal(new[] { "two" }, run.StdErr);
            Assert.Equal(3, run.ExitCode);
        }

        [Fact]
        public void AFailingExitCodeIsTheExternalToolFailure()
        {
            var service = new ShellRunService();

            var error = Assert.Throws<GlobalizedErrorException<ExternalToolFailure>>(() => service.Run(null, "/bin/sh", "-c \"exit 2\""));
            Assert.Equal(ErrorMessageId.ExternalToolFailure, error.MessageID);
            Assert.Equal(2, error.CategoryData.ErrorCode);
            Assert.Throws<GlobalizedErrorException<ExternalToolFailure>>(() => service.Create("/bin/sh", "-c \"exit {0}\"", 4).Run().ThrowExternalToolFailureIfNotZero());
        }
    }
}
