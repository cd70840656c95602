/*
 * Shared helpers for the stream-error interceptors. They write and read a Guid message id as a WCF
 * message header under a common name and namespace. They also open an OperationContextScope on a
 * Castle WCF proxy's channel, so outgoing headers attach to that proxy's next call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;

namespace LorviRix.Wcf.Interceptors
{
    [ExcludeFromCodeCoverage]
    public class StreamErrorInterceptorBase
    {
        /// <summary>
        /// The namespace is a fixed prefix followed by this type's full name, so both interceptors
        /// agree on it.
        /// </summary>
        protected static readonly string HeaderNamespace = "http://www.streamheaders.example/" + typeof(StreamErrorInterceptorBase).FullName;

        protected const string HeaderName = "StreamMessageId";

        protected StreamErrorInterceptorBase()
        {
        }

        protected internal virtual void SetMessageId(Guid messageId)
        {
            // Needs OperationContext.Current, so callers must be inside a scope or a service
            // operation.
            OperationContext.Current.OutgoingMessageHeaders.Add(
                new MessageHeader<Guid>(messageId)
                    .GetUntypedHeader(HeaderName, HeaderNamespace));
        }

        protected internal virtual Guid GetMessageId()
        {
            // If the header is absent, WCF's GetHeader throws rather than returning an empty Guid.
            return OperationContext.Current.IncomingMessageHeaders.GetHeader<Guid>(HeaderName, HeaderNamespace);
        }

        protected internal virtual IDisposable OperationContextScope(object service)
        {
            return new OperationContextScope(Castle.Facilities.WcfIntegration.WcfContextChannel.For(service));
        }
    }
}
