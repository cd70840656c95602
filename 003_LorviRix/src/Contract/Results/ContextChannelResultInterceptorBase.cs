/*
 * Wraps calls made through a WCF proxy of type TProxy so each call runs with a per-method retry
 * count and operation timeout. The generic class's constructor builds a map from proxy method to
 * RetryBehaviorAttribute, either from passed settings or from a cached per-type configuration
 * section. ProceedWithRetries then runs the base InvocationProceed inside RunWithRetries, decides
 * which exceptions may be retried, and swaps the channel's OperationTimeout for the duration of
 * each attempt. The non-generic base holds the shared retry delay, the logger and the static map
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using Castle.DynamicProxy;
using LorviRix.Adapters.ioc.Castle.Interceptors.Async;
using log4net;
using LorviRix.Base;
using LorviRix.Contract.Attributes;
using LorviRix.Contract.Commands;
using LorviRix.Contract.Configuration.WcfCallBehavior;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Interfaces;
using LorviRix.Services;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// This is the base abstract result interceptor that should be used for customized WCF result settings
    /// </summary>
    public abstract class ContextChannelResultInterceptorBase<TProxy> : ContextChannelResultInterceptorBase, IHaveContextChannel
    {
        /// <summary>
        /// Supplies ThreadSleep, which RunWithRetries uses to wait between attempts.
        /// </summary>
        private readonly ICoreHelperService _helperService;
        /// <summary>
        /// Serializes attempts on this instance, because each attempt temporarily changes the
        /// shared ContextChannel.OperationTimeout and then restores it.
        /// </summary>
        private readonly object _callLock = new object();
        private readonly IDictionary<MethodInfo, RetryBehaviorAttribute> _retryBehaviorMap;

        public MethodInfo[] DeleteMe()
        {
            // Returns every public method of the proxy type, the same set LoadRetryBehaviorMap
            // iterates over.
            return typeof(TProxy).GetMethods();
        }

        /// <summary>
        /// This is the context channel of the result set
        /// </summary>
        public IContextChannel ContextChannel { get; set; }

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="callSettings">This is the configuration for the WCF settings</param>
        /// <param name="helperService">This is the service helper property</param>
        protected ContextChannelResultInterceptorBase(WcfCallBehaviorSettings callSettings, ICoreHelperService helperService)
        {
            _helperService = helperService;
            // Explicit settings produce a fresh map for this instance only, while null settings
            // use the static per-type map read from the application configuration.
            _retryBehaviorMap = callSettings != null
                ? LoadRetryBehaviorMap(callSettings, typeof(TProxy))
                : GetDefaultRetryBehaviorMap(typeof(TProxy));
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Returns the host of the endpoint address, or an empty string when there is none
        /// </summary>
        protected string GetEndpointAddress()
        {
            // Yields only the host part of the URI, so the scheme, port and path are dropped.
            return EndpointAddress != null && EndpointAddress.Uri != null ? EndpointAddress.Uri.Host : string.Empty;
        }

        /// <summary>
        /// Use this method to attempt the for the number times the retryCount (int) was passed.
        /// </summary>
        /// <param name="retryCount">This dictates the number of times to attempt the method</param>
        /// <param name="retryDelay">This dictactes the amount of millesonds to wait in between attempts</param>
        /// <param name="action">This is the action that should be performed.  Look at the InvocationProceed(IInvocation invocation) in Castle's result interceptor</param>
        /// <param name="retryIf">Use this bool method to pass in conditions that should cause the retry attempt.</param>
        protected int RunWithRetries(int retryCount, TimeSpan retryDelay, Action action, Func<Exception, bool> retryIf)
        {
            // Counts attempts, including the one that finally succeeds, and becomes the return
            // value.
            int ret = 0;

            while (true)
            {
                try
                {
                    ret++;
                    action();
                    break;
                }
                catch (Exception e)
                {
                    var retry = false;
                    Log.Debug("Exception when executing action in RunWithRetries");

                    // With no retries left, retry stays false and the exception is rethrown
                    // unchanged.
                    if (retryCount > 0)
                    {
                        Log.DebugFormat("Retry count {0}", retryCount);

                        // first check if outer Exception is retriable
                        for (var current = e; current != null; current = current.InnerException)
                        {
                            // The exception and each of its inner exceptions are tested, and one
                            // match anywhere in the chain is enough to retry.
                            retry |= retryIf(current);
                            Log.DebugFormat("Processing exception {0}. Retry status: {1}", current, retry);
                        }

                    }

                    if (retry)
                    {
                        Log.ErrorFormat("Caught Exception; will retry {0} times.  Exception: {1}", retryCount, e);
                        // Attempts total at most retryCount + 1. For example, with retryCount 2
                        // and a retriable failure each time, the count goes 2 to 1 to 0, and the
                        // third failure is rethrown.
                        retryCount--;
                        // Sleeps after every retriable failure. With the fixed RetryDelay of 5
                        // seconds, three failing attempts add 10 seconds of waiting.
                        _helperService.ThreadSleep(retryDelay);
                    }
                    else
                    {
						Log.Debug("Not retrying");
                        // A bare throw keeps the original stack trace.
                        throw;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// This method will attempt the call (the base InvocationProceed(invocation)) as many times as the retryBehavior.RetryCount property is set
        /// </summary>
        protected int ProceedWithRetries(IAsyncInvocation invocation, Stopwatch callTimer, out object returnValue)
        {
            object result = null;
            // Uses the map built in the constructor, where methods without their own entry were
            // given the default behavior through WithDefaultValue.
            var retryBehavior = _retryBehaviorMap[invocation.Method];

            // The first call argument drives both the log id and the idempotency decision.
            var arg0 = invocation.GetArgumentValue(0);

            var callId = arg0 is CommandBase ? ((CommandBase)arg0).CommandId.ToString() : "NoId";

            var retriableQuery = arg0 as IQueryRetriable;

            // A query that implements IQueryRetriable decides for itself through CanRetry, and an
            // IdempotentAttribute on the method is consulted only when the argument does not.
            var isIdempotent = retriableQuery != null
                ? retriableQuery.CanRetry()
                : invocation.Method.GetCustomAttribute<IdempotentAttribute>() != null;

            try
            {
                Log.InfoFormat("Call to {0}: {1}({2}) [{3}]", ProxyLogName, invocation.Method.Name, arg0.GetType().Name, callId);

                // The return value is the attempt count from RunWithRetries, and the invocation's
                // result comes out through returnValue.
                var attempts = RunWithRetries(retryBehavior.RetryCount, RetryDelay, () =>
                {
                    if (callTimer != null)
                    {
                        // The timer is restarted on every attempt, so it ends up measuring only
                        // the last attempt rather than the time spent on retries.
                        callTimer.Reset();
                        callTimer.Start();
                    }

                    lock (_callLock)
                    {
                        var originalTimeout = TimeSpan.Zero;

                        // update methods timeout
                        if (ContextChannel != null)
                        {
                            Log.DebugFormat("Setting timeout for {0} to {1}", invocation.Method.Name, retryBehavior.CallTimeout);
                            originalTimeout = ContextChannel.OperationTimeout;
                            // The per-method timeout applies only while this attempt runs.
                            ContextChannel.OperationTimeout = retryBehavior.CallTimeout;
                        }

                        try
                        {
							// Blocks on the asynchronous proceed so that the synchronous retry
							// loop can catch its exceptions.
							result = base.InvocationProceed(invocation).GetAwaiter().GetResult();
                        }
                        finally
                        {
                            if (ContextChannel != null)
                            {
                                // Restored in finally so a failed attempt does not leave the
                                // channel with the per-method timeout.
                                ContextChannel.OperationTimeout = originalTimeout;
                            }
                        }
                    }

                    if (callTimer != null)
                    {
                        callTimer.Stop();
                    }
                }, e => IsConnectionFailure(e)
                        || (isIdempotent
                            && (e is TimeoutException || e is CommunicationException || e is SocketException || e is ObjectDisposedException || e is IOException || IsRetriableWebException(e))));
                returnValue = result;
                return attempts;
            }
            finally
            {
                // Logged in finally, so the return line also appears when the call ends in an
                // exception.
                Log.InfoFormat("Returned from {0} call: {1}({2}) [{3}]", ProxyLogName, invocation.Method.Name, arg0.GetType().Name, callId);
            }
        }

        /// <summary>
        /// This is the name of any created logs for the proxy
        /// </summary>
        protected abstract string ProxyLogName { get; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Use this method to determine if exception is retriable web exception
        /// </summary>
        private static bool IsRetriableWebException(Exception e)
        {
            WebException we = e as WebException;
            // Every WebException counts as retriable except those whose status shows an oversized
            // message or a cancelled request.
            return we != null && we.Status != WebExceptionStatus.MessageLengthLimitExceeded
                && we.Status != WebExceptionStatus.RequestCanceled;
        }

        /// <summary>
        /// Use this method to determine of exception is connection failure
        /// </summary>
        private static bool IsConnectionFailure(Exception e)
        {
            WebException we = e as WebException;
            // Matches only a WebException whose status is ConnectFailure, and this check does not
            // look at inner exceptions.
            return we != null && we.Status == WebExceptionStatus.ConnectFailure;
        }
        #endregion
    }

    /// <summary>
    /// Thisis the base resutl channel interceptor
    /// </summary>
    public class ContextChannelResultInterceptorBase : ResultBaseProxyInterceptor
    {
        #region Properties
        /// <summary>
        /// A fixed pause between attempts, not scaled by the attempt number.
        /// </summary>
        protected static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(5);
        
        private ILog _log;
        protected ILog Log
        {
            get
            {
                // Created lazily and named after the runtime type, so each derived interceptor
                // logs under its own name.
                return _log ?? (_log = LogManager.GetLogger(GetType()));
            }
        }

        private static readonly object DictionaryLock = new object();

        /// <summary>
        /// Caches one retry map per proxy type for all instances built without explicit settings.
        /// DictionaryLock guards it because it is static.
        /// </summary>
        private static readonly IDictionary<Type, IDictionary<MethodInfo, RetryBehaviorAttribute>>
            DefaultRetryBehaviorMapsByType = new Dictionary<Type, IDictionary<MethodInfo, RetryBehaviorAttribute>>();
        #endregion

        #region Methods
        protected static IDictionary<MethodInfo, RetryBehaviorAttribute> GetDefaultRetryBehaviorMap(System.Type proxyType)
        {
            lock (DictionaryLock)
            {
                IDictionary<MethodInfo, RetryBehaviorAttribute> retryBehaviorMap;
                if (!DefaultRetryBehaviorMapsByType.TryGetValue(proxyType, out retryBehaviorMap))
                {
                    // For a proxy type named IOrderService, the section looked up is
                    // "call-behavior-IOrderService".
                    var callBehaviorSectionSectionName = string.Format("call-behavior-{0}", proxyType.Name);
                    // A missing section or one of another type turns into null settings, and the
                    // resulting default-only map is still cached, so the configuration is read
                    // once per type.
                    DefaultRetryBehaviorMapsByType[proxyType] = retryBehaviorMap = LoadRetryBehaviorMap(ConfigurationManager.GetSection(callBehaviorSectionSectionName) as WcfCallBehaviorSettings, proxyType);
                }

                return retryBehaviorMap;
            }
        }

        protected static IDictionary<MethodInfo, RetryBehaviorAttribute> LoadRetryBehaviorMap(WcfCallBehaviorSettings settings, Type proxyType)
        {
            var retryBehaviorMap = new Dictionary<MethodInfo, RetryBehaviorAttribute>();

            // With null settings, a new BehaviorElement is not marked present, so the fallback of
            // 1 retry and 600 seconds is used.
            var defaultBehavioElement = settings != null ? settings.DefaultBehavior : new BehaviorElement();
            var defaultBehavior = AdjustRetryBehavior(settings, defaultBehavioElement.ElementInformation.IsPresent
                ? new RetryBehaviorAttribute(defaultBehavioElement.Retries, defaultBehavioElement.TimeoutSeconds)
                : new RetryBehaviorAttribute(1, 600));

            var methods = proxyType.GetMethods();
            foreach (var methodInfo in methods)
            {
                MethodElement customBehavior = null;
                if (settings != null)
                {
                    // Configuration entries are matched by method name only, so all overloads of a
                    // method share one entry.
                    customBehavior = settings.Methods[methodInfo.Name];
                }

                // A configured method entry takes precedence over a RetryBehaviorAttribute placed
                // on the method.
                var customAttributeBehavior = customBehavior != null
                    ? new RetryBehaviorAttribute(customBehavior.Retries, customBehavior.TimeoutSeconds)
                    : methodInfo.GetCustomAttribute<RetryBehaviorAttribute>();

                // Methods with neither a configured entry nor an attribute get no entry and fall
                // back to the default.
                if (customAttributeBehavior != null)
                {
                    retryBehaviorMap.Add(methodInfo, AdjustRetryBehavior(settings, customAttributeBehavior));
                }
            }

            return retryBehaviorMap.WithDefaultValue(defaultBehavior);
        }

        private static RetryBehaviorAttribute AdjustRetryBehavior(WcfCallBehaviorSettings settings, RetryBehaviorAttribute behavior)
        {
            // With settings present, the timeout becomes seconds × TimeoutMultiplySeconds +
            // TimeoutAddSeconds. For example, 30 s with multiplier 2 and addition 10 gives 70 s,
            // and the retry count is kept.
            return settings == null
                       ? behavior
                       : new RetryBehaviorAttribute(behavior.RetryCount,
                                                    (behavior.CallTimeout.TotalSeconds * settings.TimeoutMultiplySeconds) +
                                                    settings.TimeoutAddSeconds);
        }
        #endregion
    }


    
}
