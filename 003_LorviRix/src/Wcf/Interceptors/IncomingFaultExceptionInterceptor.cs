/*
 * Interceptor that turns WCF faults back into the errors they carry. When the intercepted call
 * fails with a FaultException whose detail is a LocalizedError, GlobalizedError or
 * ApplicationError, it logs the fault and calls the detail's Throw method. Every other exception
 * is logged as an error and rethrown unchanged.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Castle.DynamicProxy;
using log4net;
using LorviRix.Contract.Results;

namespace LorviRix.Wcf.Interceptors
{
    public class IncomingFaultExceptionInterceptor : IInterceptor
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public void Intercept(IInvocation invocation)
        {
            try
            {
                invocation.Proceed();
            }
            catch (FaultException<LocalizedError> localizedError)
            {
                Log.InfoFormat("Rethrowing localized error");
                localizedError.Detail.Throw();
            }
            catch (FaultException<GlobalizedError> globalizedError)
            {
                Log.InfoFormat("Rethrowing globalized error");
                globalizedError.Detail.Throw();
            }
            catch (FaultException<ApplicationError> applicationError)
            {
                Log.InfoFormat("Rethrowing application error");
                applicationError.Detail.Throw();
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Caught exception: {0}", ex);
                // The bare throw keeps the original exception and its stack trace.
                throw;
            }
        }
    }
}
