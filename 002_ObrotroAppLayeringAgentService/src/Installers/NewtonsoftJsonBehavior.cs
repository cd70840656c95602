/*
 * Replaces the WCF web HTTP request and reply formatters with NewtonsoftJsonDispatchFormatter
 * instances, and adds NewtonsoftJsonErrorHandler to the endpoint's channel dispatcher. The
 * extension element lets configuration create the behavior. The content type mapper reports every
 * content type as Raw, so WCF passes each request body to the formatter as an unparsed stream.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace Obrotro.AppLayering.Agent.Service.Installers {
    public class NewtonsoftJsonBehavior : WebHttpBehavior {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint) {
            // The boolean is true here and false in the reply formatter, so one formatter type
            // handles both directions of an operation.
            return new NewtonsoftJsonDispatchFormatter(operationDescription, true);
        }

        protected override IDispatchMessageFormatter GetReplyDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint) {
            return new NewtonsoftJsonDispatchFormatter(operationDescription, false);
        }

        protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) {
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new NewtonsoftJsonErrorHandler());
        }
    }

    public class NewtonsoftJsonBehaviorExtension : BehaviorExtensionElement {
        public override Type BehaviorType {
            get { return typeof(NewtonsoftJsonBehavior); }
        }

        protected override object CreateBehavior() {
            return new NewtonsoftJsonBehavior();
        }
    }

    public class NewtonsoftJsonContentTypeMapper : WebContentTypeMapper {
        public override WebContentFormat GetMessageFormatForContentType(string contentType) {
            return WebContentFormat.Raw;
        }
    }
}
