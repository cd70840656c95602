/*
 * Castle DynamicProxy interceptor that writes the username and passcode given to its constructor
 * onto the call's first argument when that argument is an IAuthenticatedCommandBase, then lets the
 * call proceed.
 */
using Castle.DynamicProxy;
using LorviRix.Contract.Commands.Interfaces;

namespace Obrotro.AppLayering.Agent.Contract
{
    public class AuthenticatedCommandInterceptor : IInterceptor
    {
        private readonly string _username;
        private readonly string _passcode;

        public AuthenticatedCommandInterceptor(string username, string passcode)
        {
            _username = username;
            _passcode = passcode;
        }

        public void Intercept(IInvocation invocation)
        {
            // Only argument 0 is inspected, so this expects each intercepted method to take at
            // least one argument; a first argument that is not an authenticated command is passed
            // through untouched.
            var arg = invocation.GetArgumentValue(0);
            var command = arg as IAuthenticatedCommandBase;
            if (null != command)
            {
                command.Username = _username;
                command.Passcode = _passcode;
            }

            invocation.Proceed();
        }
    }
}
