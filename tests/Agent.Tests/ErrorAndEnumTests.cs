using System;
using LorviRix.Base.Extensions;
using LorviRix.Contract;
using LorviRix.Contract.Results;
using LorviRix.LayerAnalysis;
using LorviRix.ResourceManagement;
using LorviRix.ResourceManagement.Interfaces;
using LorviRix.Resources;
using Xunit;

namespace Agent.Tests
{
    public class ErrorAndEnumTests
    {
        [Fact]
        public void GlobalizedErrorLocalizesItsCategoryIntoMessageAndDetails()
        {
            var error = new GlobalizedError(ErrorMessageId.ExternalToolFailure, new ExternalToolFailure
            {
                Call = "tar", Args = "-xf a.tar", Output = "none", Error = "no such file"
            });

            var localized = error.Localize(new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager));

            Assert.Equal("Error", localized.Title);
            Assert.Equal("The command 'tar -xf a.tar' failed.", localized.Message);
            Assert.Equal("Output: none Error: no such file", localized.Details);
        }

        [Fact]
        public void ErrorWithItsOwnTitleAndAMissingMessageShowsTheKey()
        {
            var localized = new GlobalizedError(ErrorMessageId.UnexpectedFailure, new UnexpectedFailureCategory { ExceptionMessage = "boom", ExceptionDetails = "at X" })
                .Localize(new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager));
            Assert.Equal("Unexpected Failure", localized.Title);
            Assert.Equal("An unexpected failure occurred: boom", localized.Message);

            var missing = new GlobalizedError(ErrorMessageId.SendMailGeneralError)
                .Localize(new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager));
            Assert.Equal("Err_SendMailGeneralError_Message", missing.Message);
        }

        [Fact]
        public void EnumDescriptionIsReadLiterallyOrThroughItsResourceKey()
        {
            Assert.Equal("Windows XP, 32-bit", OSType.WindowsXP.GetStringValue());
            Assert.Equal("Poor fit", ElasticLayerability.Poor.GetStringValue(new Locator()));
            Assert.Throws<ArgumentNullException>(() => ElasticLayerability.Poor.GetStringValue(null));
        }

        private class Locator : IResourceLocator
        {
            public string GetString(string key) => key == "ElasticFitPoor" ? "Poor fit" : null;
        }
    }
}
