/*
 * For proxy calls that return a Stream, tags the request with a new message id header. If the
 * call, or a later read of the returned stream, fails, it calls the service's ThrowStreamError
 * under the same id so the far side can raise the error it recorded for that id.
 * OutgoingStreamErrorInterceptor keeps and throws those recorded errors. Calls with other return
 * types pass straight through.
 */
using System;
using System.IO;
using System.ServiceModel;
using Castle.DynamicProxy;
using LorviRix.Wcf.Contracts;
using LorviRix.Wcf.Internal.Streams;

namespace LorviRix.Wcf.Interceptors
{
    public class IncomingStreamErrorInterceptor : StreamErrorInterceptorBase, IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            if (invocation.Method.ReturnType == typeof(Stream))
            {
                // The proxy must implement ISupportWcfStreamError, otherwise this cast throws
                // InvalidCastException.
                var service = (ISupportWcfStreamError)invocation.Proxy;

                var messageId = Guid.NewGuid();

                try
                {
                    using (OperationContextScope(invocation.Proxy))
                    {
                        SetMessageId(messageId);
                        // ReSharper disable once AssignNullToNotNullAttribute
                        invocation.Proceed();
                    }
                }
                catch (Exception)
                {
                    ThrowStreamError(service, messageId);
                    // Rethrows the original failure if ThrowStreamError returns without throwing.
                    throw;
                }

                if (invocation.ReturnValue != null)
                {
                    invocation.ReturnValue = new ErrorCatchingReadStream((Stream)invocation.ReturnValue, e => { ThrowStreamError(service, messageId); });
                }
            }
            else
            {
                invocation.Proceed();
            }
        }

        private void ThrowStreamError(ISupportWcfStreamError service, Guid messageId)
        {
            using (OperationContextScope(service))
            {
                SetMessageId(messageId);
                service.ThrowStreamError();
            }
        }
    }
}
