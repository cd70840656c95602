/*
 * Castle interceptor that lets the call proceed and, on failure, logs and rethrows the first
 * exception in the chain that is neither a ComponentActivatorException nor a
 * TargetInvocationException, falling back to the caught exception when every entry is one of
 * those.
 */
using Castle.DynamicProxy;
using Castle.MicroKernel.ComponentActivator;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using LorviRix.Base.Extensions;

namespace LorviRix.Services
{
    public class ComponentActivatorExceptionInterceptor : IInterceptor
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        public void Intercept(IInvocation invocation)
        {
            try
            {
                invocation.Proceed();
            }
            catch (Exception e)
            {
                var error = e.EnumerateChain().FirstOrDefault(i => !(i is ComponentActivatorException) && !(i is TargetInvocationException)) ?? e;

                Log.ErrorFormat("Method '{0}' returned error {1}.", invocation.Method.Name, error.Message);
                
                // Rethrows the chosen exception with its own stack trace kept rather than starting
                // a new one here.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
