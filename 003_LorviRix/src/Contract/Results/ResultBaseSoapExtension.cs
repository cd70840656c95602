using System;
using System.Web.Services.Protocols;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Soap extension for handling error handling and other common functionality.
    /// </summary>
    public class ResultBaseSoapExtension : SoapExtension
    {
        /// <inheritdoc cref="SoapExtension"/>
        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
            return null;
        }

        /// <inheritdoc cref="SoapExtension"/>
        public override object GetInitializer(Type serviceType)
        {
            return null;
        }

        /// <inheritdoc cref="SoapExtension"/>
        public override void Initialize(object initializer)
        {
        }

        /// <inheritdoc cref="SoapExtension"/>
        public override void ProcessMessage(SoapMessage message)
        {
            // From http://msdn.microsoft.com/en-us/library/esw44429.aspx	A ProcessMessage call is made at four different stages of processing a Web service MethodInfo:
            switch (message.Stage)
            {
                case SoapMessageStage.BeforeSerialize:
                    break;
                case SoapMessageStage.AfterSerialize:
                    break;

                case SoapMessageStage.BeforeDeserialize:
                    break;
                case SoapMessageStage.AfterDeserialize:
                    // AfterDeserialize -- SoapMessageStage.AfterSerialize on the Server Side (This is the point where we deal with exception handling)
                    // The SOAP message has just been deserialized by the infrastructure, and the actual Web service MethodInfo has not yet been invoked on the server.
                    var soapRequest = message as SoapClientMessage;
                    // Only client-side messages for methods that return a value are checked.
                    if (soapRequest != null && message.MethodInfo.ReturnType != typeof(void))
                    {
                        var result = message.GetReturnValue() as ResultBase;

                        if(result != null && result.Error != null)
                        {
                            // Raises the server's error from inside the SOAP pipeline, so callers
                            // get an exception instead of the result.
                            result.Error.Throw();
                        }
                    }
                    break;
            }
        }
    }
}
