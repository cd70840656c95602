/*
 * Builds remoting service names from contract types and calls a remote command through a gateway
 * proxy. A command/result pair maps to "<CommandFullName,ResultFullName>" and a single service
 * type maps to "<FullName>". Invoke appends the pair's name to a base URL before it creates the
 * proxy.
 */
using System;
using System.Reflection;
using log4net;
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
    public static class RemotingUtil
    {
        private const string ServiceNameFormat = "<{0},{1}>";
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public static string GetServiceName(RemotingCommand remotingCommand, RemotingResult remotingResult)
        {
            return GetServiceName(remotingCommand.GetType(), remotingResult.GetType());
        }

        public static string GetServiceName<TCommand, TResult>()
            where TCommand : RemotingCommand
            where TResult : RemotingResult
        {
            return GetServiceName(typeof(TCommand), typeof(TResult));
        }

        /// <summary>
        /// Example: Ns.PingCommand with Ns.PingResult gives "&lt;Ns.PingCommand,Ns.PingResult&gt;",
        /// with no space after the comma.
        /// </summary>
        private static string GetServiceName(Type commandType, Type resultType)
        {
            return string.Format(ServiceNameFormat, commandType.FullName, resultType.FullName);
        }

        public static string GetServiceName<T>()
        {
            return GetServiceName(typeof(T));
        }

        public static string GetServiceName(Type serviceInterfaceType)
        {
            var typeFullName = serviceInterfaceType.FullName;
            return string.Format("<{0}>", typeFullName);
        }

        public static TResult Invoke<TCommand, TResult>(string host, int port, TCommand command)
            where TCommand : RemotingCommand
            where TResult : RemotingResult
        {
            return Invoke<TCommand, TResult>(string.Format("tcp://{0}:{1}", host, port), command);
        }

        public static TResult Invoke<TCommand, TResult>(string baseUrl, TCommand command)
            where TCommand : RemotingCommand
            where TResult : RemotingResult
        {
            // The URL path uses the generic type arguments, while the proxy type below is closed
            // over the command's runtime type and TResult.
            var url = string.Format("{0}/{1}", baseUrl, GetServiceName<TCommand, TResult>());
            try
            {
                Log.DebugFormat("Calling remote service: {0}", url);
                var resultType = typeof(TResult);
                var gatewayType = typeof(RemotingGateway<,>).MakeGenericType(command.GetType(), resultType);
                // Activator.GetObject returns a remoting proxy without contacting the server; the
                // connection is made when Invoke runs.
                var gateway = (IRemotingGateway)Activator.GetObject(gatewayType, url);
                var result = gateway.Invoke(command);
                return (TResult)result;
            }
            catch (Exception ex)
            {
                Log.DebugFormat("An exception was thrown while calling {0} - {1}", url, ex);
                // Any failure, including a cast failure when the returned object is not a TResult,
                // is logged at debug level and rethrown with its original stack trace.
                throw;
            }
        }
    }
}
