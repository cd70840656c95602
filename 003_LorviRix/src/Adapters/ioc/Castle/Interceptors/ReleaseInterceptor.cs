using System;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;
using Castle.MicroKernel;
using log4net;

namespace LorviRix.Adapters.ioc.Castle.Interceptors
{
    /// <summary>
    /// Turns a proxy's Dispose call into a kernel release, at most once per interceptor.
    /// </summary>
    public class ReleaseInterceptor : IInterceptor
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// IDisposable declares a single method, Dispose.
        /// </summary>
        private static readonly MethodInfo Dispose = typeof (IDisposable).GetMethods().Single();

        private readonly IKernel _kernel;
        private bool _released;

        public ReleaseInterceptor(IKernel kernel)
        {
            _kernel = kernel;
        }

        public void Intercept(IInvocation invocation)
        {
            if (invocation.Method != Dispose)
            {
                invocation.Proceed();
                return;
            }

            if (_released)
            {
                Log.DebugFormat("Already released proxy for type {0}.  Continuing to actual dispose method.", invocation.TargetType);
                // Later Dispose calls reach the target's own Dispose.
                invocation.Proceed();
                return;
            }

            Log.DebugFormat("Releasing the proxy for type {0}", invocation.TargetType);
            // The first Dispose is not passed on; releasing through the kernel is what disposes
            // the component.
            _kernel.ReleaseComponent(invocation.Proxy);
            _released = true;
        }
    }
}
