/*
 * Castle DynamicProxy interceptor that authenticates the first argument of any intercepted method
 * named Dispatch before the call goes ahead; other methods pass straight through.
 */
using Castle.DynamicProxy;
using Obrotro.AppLayering.Agent.Service.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Interceptors
{
    public class DispatcherInterceptor:IInterceptor
    {
        private readonly IMessageAuthenticationService _messageAuthenticationService;

        public DispatcherInterceptor(IMessageAuthenticationService messageAuthenticationService)
        {
            this._messageAuthenticationService = messageAuthenticationService;
        }

        public void Intercept(IInvocation invocation)
        {
            //Authenticate before any dispatch calls (e.g. CreateImageCommand)
            if (invocation.Method.Name == "Dispatch")
            {
                var commandObject = invocation.GetArgumentValue(0);

                _messageAuthenticationService.Authenticate(commandObject);
            }
            // This is reached only if Authenticate returns normally, so an exception there stops
            // the dispatch from running.
            invocation.Proceed();
        }
    }
}
