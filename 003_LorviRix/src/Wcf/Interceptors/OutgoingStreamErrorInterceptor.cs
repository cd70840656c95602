/*
 * Service-side partner of IncomingStreamErrorInterceptor. For calls that return a Stream, it reads
 * the caller's message id header and wraps the result, so a failed read records its exception
 * under that id. When ThrowStreamError is invoked, it removes and throws the exception recorded
 * for the caller's id, or returns quietly if none exists. Other calls proceed normally.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using Castle.DynamicProxy;
using LorviRix.Wcf.Contracts;
using LorviRix.Wcf.Internal.Streams;

namespace LorviRix.Wcf.Interceptors
{
    public class OutgoingStreamErrorInterceptor : StreamErrorInterceptorBase, IInterceptor
    {
        /// <summary>
        /// Static, so errors recorded through one instance are visible to all; a later read failure
        /// for the same id overwrites the earlier one.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, Exception> StreamErrors = new ConcurrentDictionary<Guid, Exception>();

        private static readonly MethodInfo ThrowErrorMethod = typeof(ISupportWcfStreamError).GetMethod(nameof(ISupportWcfStreamError.ThrowStreamError));

        public void Intercept(IInvocation invocation)
        {
            if (invocation.Method.ReturnType == typeof(Stream))
            {
                var messageId = GetMessageId();
                // ReSharper disable once AssignNullToNotNullAttribute
                invocation.Proceed();

                if (invocation.ReturnValue != null)
                {
                    invocation.ReturnValue = new ErrorCatchingReadStream((Stream)invocation.ReturnValue, e => StreamErrors[messageId] = e);
                }
            }
            else if (invocation.Method == ThrowErrorMethod)
            {
                Exception ex;

                if (StreamErrors.TryRemove(GetMessageId(), out ex))
                {
                    throw ex;
                }
            }
            else
            {
                invocation.Proceed();
            }
        }
    }
}
