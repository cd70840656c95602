/*
 * Turns any exception from the intercepted call into a FaultException carrying an application
 * error. It reuses an error already present in the exception, or else builds a GlobalizedError
 * with the UnexpectedFailure id that describes the failure. IApplicationErrorDataChangerService
 * then adjusts the error, and it is thrown wrapped as a GlobalizedError or LocalizedError fault.
 * IncomingFaultExceptionInterceptor unwraps these faults on the other side.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Castle.DynamicProxy;
using log4net;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Interfaces;
using LorviRix.Resources;

namespace LorviRix.Wcf.Interceptors
{
    public class OutgoingFaultExceptionInterceptor : IInterceptor
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        private readonly IApplicationErrorDataChangerService _errorDataChangerService;

        public OutgoingFaultExceptionInterceptor(IApplicationErrorDataChangerService errorDataChangerService)
        {
            _errorDataChangerService = errorDataChangerService;
        }

        public void Intercept(IInvocation invocation)
        {
            try
            {
                invocation.Proceed();
            }
            catch (Exception ex)
            {
                Log.InfoFormat("Caught exception: {0}", ex);
                // The sources are tried in order: a fault's detail, then an
                // ApplicationErrorException's error, then the first ApplicationErrorException
                // inside an AggregateException. The first non-null result wins.
                var applicationError = (ex as FaultException<ApplicationError>)?.Detail
                                       ?? (ex as ApplicationErrorException)?.GetError()
                                       ?? (ex as AggregateException)?.InnerExceptions.OfType<ApplicationErrorException>().Select(x => x.GetError()).FirstOrDefault();

                if (applicationError == null)
                {
                    Log.InfoFormat("Creating application error for system exception.");
                    // For an AggregateException the first inner exception is described; an
                    // aggregate with no inner exceptions falls back to describing itself.
                    var unhandledException = (ex as AggregateException)?.InnerExceptions.FirstOrDefault() ?? ex;
                    // A blank message is replaced by the type name, so an
                    // InvalidOperationException with an empty message reports
                    // "InvalidOperationException".
                    var exceptionMessage = string.IsNullOrWhiteSpace(unhandledException.Message)
                        ? unhandledException.GetType().Name
                        : unhandledException.Message;
                    // FailedOperation joins the declaring type's full name and the method name,
                    // for example "Bar.Baz.IFoo.Run".
                    applicationError = new GlobalizedError(
                        ErrorMessageId.UnexpectedFailure,
                        new UnexpectedFailureCategory
                        {
                            ExceptionMessage = exceptionMessage,
                            ExceptionDetails = unhandledException.HelpLink ?? string.Empty,
                            FailedOperation = $"{invocation.Method.DeclaringType}.{invocation.Method.Name}"
                        });
                }

                _errorDataChangerService.ApplyChanges(applicationError);

                // This is always going to be an application error.
                Log.InfoFormat("Throwing fault exception for application error.");
                if (applicationError is GlobalizedError globalizedError)
                {
                    throw new FaultException<GlobalizedError>(globalizedError);
                }
                else
                {
                    // Any error that is not a GlobalizedError must be a LocalizedError; any other
                    // ApplicationError subtype makes this cast throw InvalidCastException.
                    throw new FaultException<LocalizedError>((LocalizedError)applicationError);
                }
            }
        }
    }
}
