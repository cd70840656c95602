using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using LorviRix.Adapters.ioc.Castle.Interceptors.Async;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using log4net;
using LorviRix.Base;
using LorviRix.Contract.Attributes;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Logging;
using LorviRix.Resources;
using LorviRix.Services;

namespace Obrotro.AppLayering.Agent.Contract.Results
{
    public class HypervAgentResultInterceptor : ContextChannelResultInterceptorBase<IHyperVAgentService>
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly int _threadId;

        protected WarnBehaviorAttribute DefaultWarnBehavior;

        protected override string ProxyLogName
        {
            get { return "Hyper-V Agent"; }
        }

        public HypervAgentResultInterceptor(ICoreHelperService coreHelperService) : this(null, coreHelperService)
        {
        }

        public HypervAgentResultInterceptor(LorviRix.Contract.Configuration.WcfCallBehavior.WcfCallBehaviorSettings callSettings, ICoreHelperService coreHelperService) : base(callSettings, coreHelperService)
        {
            // Records the creating thread. Calls from any other thread are only logged as a
            // warning and still go through.
            _threadId = Thread.CurrentThread.ManagedThreadId;
            
            // The default warning threshold is 10000 ms unless the AgentCallWarningTimeout setting
            // overrides it.
            var warningTimeout = AppSettings.GetSetting("AgentCallWarningTimeout", 10000);
            DefaultWarnBehavior = new WarnBehaviorAttribute(WarnBehaviorOptions.WarnOverXms, warningTimeout);
        }

        protected override Task<object> InvocationProceed(IAsyncInvocation invocation)
        {
            object returnValue = null;
            // The endpoint context is set before proceeding so that the call is made against this
            // proxy's address.
            ProxyContextConverter.Context = GetEndpointAddress();

            Stopwatch sw = new Stopwatch();
            
            // warnings for server calls are configurable at the interface level
            WarnBehaviorAttribute warningAttrib = invocation.Method.GetCustomAttribute<WarnBehaviorAttribute>() ?? DefaultWarnBehavior;

            try
            {                
                if (Thread.CurrentThread.ManagedThreadId != _threadId)
                {
                    Log.WarnFormat("Called by differing threads, call stack: {0}", Environment.StackTrace);
                }

                // The stopwatch and attempt count cover the call as run by ProceedWithRetries.
                int attempts = ProceedWithRetries(invocation, sw, out returnValue);

                string message = string.Format("{0} call to '{1}' took '{2}' milliseconds and {3} attempts", ProxyLogName, invocation.Method.Name, sw.ElapsedMilliseconds, attempts);

                // Slow calls are logged as warnings with a stack trace. Otherwise the call is
                // logged at info level unless the attribute turns tracing off.
                if (warningAttrib.AllowWarn(sw.ElapsedMilliseconds))
                {
                    Log.Warn(message);
                    Log.WarnFormat("{0}", new StackTrace());
                }
                else if (!warningAttrib.NoTracing())
                {
                    Log.Info(message);
                    Log.DebugFormat("{0}", new StackTrace());
                }
            }
            // Hyper-V Agent specific exception handling specific to the agent    
            catch (TimeoutException timeoutException)
            {
                Log.ErrorFormat("Timed out agent call! Exception: {0}", timeoutException);
                GlobalizedErrorException.Throw(ErrorMessageId.HypervAgentCommunicationTimeout, new HypervAgentCommunicationErrorCategory
                {                    
                    Address = GetEndpointAddress(),
                    ExceptionMessage = timeoutException.Message,
                });
            }
            catch (ActionNotSupportedException actionNotSupportedException)
            {
                GlobalizedErrorException.Throw(ErrorMessageId.HypervAgentCompatibilityError, new HypervAgentCommunicationErrorCategory
                {
                    Address = GetEndpointAddress(),
                    ExceptionMessage = actionNotSupportedException.Message,
                });
            }
            catch(EndpointNotFoundException endpointNotFoundException)
            {
                GlobalizedErrorException.Throw(ErrorMessageId.HypervAgentEndpointException, new HypervAgentCommunicationErrorCategory
                {
                    Address = GetEndpointAddress(),
                    ExceptionMessage = String.Format("{0} {1}", endpointNotFoundException.Message, (endpointNotFoundException.InnerException != null) ? endpointNotFoundException.InnerException.Message : ""),
                });
             }
            catch (ObjectDisposedException objectDisposedException)
            {
                // Logged at info rather than error, unlike the other communication failures, but
                // still mapped to the same communication error id.
                Log.InfoFormat("ObjectDisposedException from {0}: {1}", GetEndpointAddress(), objectDisposedException);
                GlobalizedErrorException.Throw(ErrorMessageId.HypervAgentCommunicationError, new HypervAgentCommunicationErrorCategory
                {
                    Address = GetEndpointAddress(),
                    ExceptionMessage = String.Format("{0} {1}", objectDisposedException.Message, (objectDisposedException.InnerException != null) ? objectDisposedException.InnerException.Message : ""),
                });
            }
            catch (CommunicationException communicationException)
            {
                Log.ErrorFormat("CommunicationException from {0}: {1}", GetEndpointAddress(), communicationException);
                GlobalizedErrorException.Throw(ErrorMessageId.HypervAgentCommunicationError, new HypervAgentCommunicationErrorCategory
                {
                    Address = GetEndpointAddress(),
                    ExceptionMessage = String.Format("{0} {1}", communicationException.Message, (communicationException.InnerException != null) ? communicationException.InnerException.Message : ""),
                });
            }
            catch (System.Net.WebException webException)
            {
                Log.ErrorFormat("WebException from {0}: {1}", GetEndpointAddress(), webException);
                GlobalizedErrorException.Throw(ErrorMessageId.HypervAgentCommunicationError, new HypervAgentCommunicationErrorCategory
                {
                    Address = GetEndpointAddress(),
                    ExceptionMessage = webException.Message,
                });
            }
            catch (System.IO.IOException ioException)
            {
                Log.ErrorFormat("IOException from {0}: {1}", GetEndpointAddress(), ioException);
                GlobalizedErrorException.Throw(ErrorMessageId.HypervAgentCommunicationError, new HypervAgentCommunicationErrorCategory
                {
                    Address = GetEndpointAddress(),
                    ExceptionMessage = ioException.Message,
                });
            }
            catch (ApplicationErrorException applicationErrorException)
            {
                // Application errors keep their original exception. Details are logged only when
                // the category data is an UnexpectedHypervServerFailureCategory.
                applicationErrorException.ThrowIfNot<UnexpectedHypervServerFailureCategory>();
                var unexpectedError = applicationErrorException.GetCategoryData() as UnexpectedHypervServerFailureCategory;

                if (unexpectedError != null)
                {
                    Log.ErrorFormat("Caught Hyper-V Agent error: {0}", unexpectedError.ExceptionDetails);
                }

                // A bare throw rethrows with the original stack trace intact.
                throw;
            }

            // The call runs synchronously, so the captured return value is wrapped in a completed
            // task.
            return Task.FromResult(returnValue);
        }

        protected override void ProcessErrorResult(ApplicationError error)
        {
            // The base processing runs first. The server address is then stamped onto Hyper-V
            // failure categories so that the error identifies which agent failed.
            base.ProcessErrorResult(error);

            var specificError = error.GetCategoryData() as UnexpectedHypervServerFailureCategory;
            if (specificError != null)
            {
                specificError.ServerAddress = GetEndpointAddress();
            }
        }
    }
}
