using System.Reflection;
using LorviRix.Adapters.ioc.Castle.Interceptors.Async;
using LorviRix.Handlers.Exceptions;
using System.Xml;
using log4net;
using LorviRix.ResourceManagement;
using LorviRix.Resources;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System;
using AppError = LorviRix.Contract.Results.ApplicationError;
using LorviRix.Contract.Results.Interfaces;
using System.Threading.Tasks;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Interceptor for error handling and other common functionality.
    /// </summary>
    public class ResultBaseInterceptor : AsyncInterceptor
    {
        private readonly ErrorMessageBuilder _localErrorMessageBuilder;

        /// <summary>
        /// Constructor, initializes the error message builder
        /// </summary>
        public ResultBaseInterceptor()
        {
            // Errors are localized with the local resource strings, only for logging; the
            // exception that is thrown stays unchanged.
            _localErrorMessageBuilder = new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager);
        }

        ///<summary>Process the method call</summary>
        protected internal override async Task<object> Intercept(IAsyncInvocation invocation)
        {
            try
            {
                object result = await InvocationProceed(invocation);
                ResultBase asResultBase = result as ResultBase;

                // A returned error is turned into an exception, so callers never receive a result
                // that carries an error.
                if (asResultBase?.Error != null)
                {
                    var err = asResultBase.Error;
                    // Subclasses see the error before it is thrown. The error is still thrown even
                    // if they handle it.
                    ProcessErrorResult(err);
                    err.Throw();
                }

                return result;
            }
            catch (XmlException e)
            {
                Log.ErrorFormat("Error deserializing XML in {0}.{1} {2}", invocation.Method.DeclaringType, invocation.Method.Name, e);
                // An unreadable response is reported as an incompatibility; the XML detail only
                // reaches the log.
                throw GlobalizedErrorException.Create<IncompatibleCategory>(ErrorMessageId.IncompatibleError, new IncompatibleCategory());
            }
            catch (ApplicationErrorException e)
            {
                var origErr = e.GetError();

                var gblError = origErr as GlobalizedError;
                if (gblError != null)
                {
                    LocalizedError err = gblError.Localize(_localErrorMessageBuilder);
                    Log.ErrorFormat("Error returned from {0}.{1}", invocation.Method.DeclaringType, invocation.Method.Name);
                    Log.ErrorFormat("Error message: {0}", err.Message);
                    Log.ErrorFormat("Error details: {0}", err.Details);
                }

                // Sets the exception source to the intercepted method, then rethrows with the
                // original stack trace.
                e.Source = $"{invocation.Method.DeclaringType}.{invocation.Method.Name}";
                throw;
            }
        }

        /// <summary>
        /// Gets called when the proxy has received an error status back from the server
        /// gives you the option to handle it or let the interceptor throw it as a FaultException
        /// </summary>
        /// <param name="error">error recieved from server.<see cref="ApplicationError"/></param>
        protected internal virtual void ProcessErrorResult(ApplicationError error) { }

        /// <summary>
        /// Gets called on Proceed invocation
        /// gives you the option to set custom timeout/wait for responses
        /// </summary>
        /// <param name="invocation">current invocation<see cref="IAsyncInvocation"/></param>
        protected internal virtual Task<object> InvocationProceed(IAsyncInvocation invocation)
        {
            return invocation.Proceed();
        }

        /// <summary>
        /// Resolves to the declaring type of the static initializer, which is this interceptor
        /// class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    }
}
