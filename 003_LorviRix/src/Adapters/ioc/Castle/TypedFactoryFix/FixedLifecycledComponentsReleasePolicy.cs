using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;
using Castle.Facilities.TypedFactory;
using Castle.Facilities.TypedFactory.Internal;
using Castle.MicroKernel;
using Castle.MicroKernel.Releasers;
using Castle.Windsor.Diagnostics;
using log4net;

namespace LorviRix.Adapters.ioc.Castle.TypedFactoryFix
{
    /// <summary>
    /// Release policy that keeps components tracked while a typed factory's interceptor is pending,
    /// then decides whether the interceptor belongs to this scope or the root.
    /// </summary>
    public sealed class FixedLifecycledComponentsReleasePolicy : IReleasePolicy, IDisposable
    {
        private readonly IReleasePolicy _rootPolicy;
        private readonly object _lock = new object();
        private readonly string _uniqueId = Guid.NewGuid().ToString();
        /// <summary>
        /// Interceptors whose proxy has not yet been tracked here, keyed by the interceptor itself.
        /// </summary>
        private readonly IDictionary<TypedFactoryInterceptor, Burden> _pendingTrack = new Dictionary<TypedFactoryInterceptor, Burden>();
        private readonly IDictionary<object, Burden> _localBurdens = new Dictionary<object, Burden>();
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public FixedLifecycledComponentsReleasePolicy(IKernel kernel) => _rootPolicy = kernel.ReleasePolicy;

        /// <summary>
        /// This overload gives the policy a lifecycled root policy built from the diagnostics, so
        /// root-scope calls go there.
        /// </summary>
        public FixedLifecycledComponentsReleasePolicy(ITrackedComponentsDiagnostic trackedComponentsDiagnostic, ITrackedComponentsPerformanceCounter trackedComponentsPerformanceCounter) => _rootPolicy = new LifecycledComponentsReleasePolicy(trackedComponentsDiagnostic, trackedComponentsPerformanceCounter);

        /// <summary>
        /// Sub-policies share the parent's root, so releases and pushes from every nested scope
        /// land on one policy.
        /// </summary>
        private FixedLifecycledComponentsReleasePolicy(IReleasePolicy rootPolicy) => _rootPolicy = rootPolicy;

        public IReleasePolicy CreateSubPolicy()
        {
            return new FixedLifecycledComponentsReleasePolicy(_rootPolicy);
        }

        public bool HasTrack(object instance)
        {
            // A null instance skips the local lookup, since Dictionary keys cannot be null, and
            // goes straight to the root.
            return ((instance != null && _localBurdens.ContainsKey(instance)) || _rootPolicy.HasTrack(instance))
                || (instance is TypedFactoryInterceptor && _pendingTrack.ContainsKey((TypedFactoryInterceptor)instance));
        }

        public void Release(object instance)
        {
            if (instance == null)
            {
                return;
            }

            // A pending interceptor released before its proxy appeared is disposed here, and the
            // release still falls through to the lookups below.
            if (instance is TypedFactoryInterceptor && _pendingTrack.ContainsKey((TypedFactoryInterceptor)instance))
            {
                Log.DebugFormat("Releasing pending track. Looks like it was a transient.");
                var interceptor = (TypedFactoryInterceptor)instance;
                _pendingTrack.Remove(interceptor);
                interceptor.Dispose();
            }

            var burden = FindLocalBurden(instance);
            if (burden != null)
            {
                Log.DebugFormat("{1} Releasing {0} through local scope", instance.GetType().Name, _uniqueId);
                burden.Release();
            }
            else
            {
                Log.DebugFormat("Releasing {0} through root scope", instance.GetType().Name);
                _rootPolicy.Release(instance);
            }
        }

        public void Track(object instance, Burden burden)
        {
            // Interceptor burdens are held back until a proxy carrying that interceptor is tracked
            // in this same scope.
            if (burden.Model.ComponentName.Name.Equals(TypedFactoryFacility.InterceptorKey))
            {
                Log.DebugFormat("{1} Waiting to see if the proxy for this interceptor shows up: {0}", burden.Instance.GetType().Name, _uniqueId);
                PendInterceptor(instance, burden);
            }
            else
            {
                // Only proxies can carry interceptors, so other instances skip the
                // pending-interceptor match.
                var proxyInstance = instance as IProxyTargetAccessor;
                if (proxyInstance != null)
                {
                    AssociateWithPendingInterceptors(proxyInstance);
                }

                Log.DebugFormat("{1} Tracking {0} through local scope", burden.Instance.GetType().Name, _uniqueId);
                AddLocalBurden(instance, burden);
            }
        }

        private void PendInterceptor(object instance, Burden burden)
        {
            lock (_lock)
            {
                _pendingTrack.Add((TypedFactoryInterceptor)instance, burden);
            }
        }

        private void AssociateWithPendingInterceptors(IProxyTargetAccessor proxyInstance)
        {
            lock (_lock)
            {
                var typedFactoryInterceptors = proxyInstance.GetInterceptors()
                    .OfType<TypedFactoryInterceptor>()
                    .Where(interceptor => _pendingTrack.ContainsKey(interceptor));
                foreach (var interceptor in typedFactoryInterceptors)
                {
                    Log.DebugFormat("{0} bingo! this is the proxy that goes with the interceptor, so we know it belongs local.", _uniqueId);
                    var burden = _pendingTrack[interceptor];
                    _pendingTrack.Remove(interceptor);
                    // The interceptor itself becomes the local key, so releasing the scope
                    // releases the interceptor's burden.
                    AddLocalBurden(interceptor, burden);
                }
            }
        }

        private void AddLocalBurden(object instance, Burden burden)
        {
            lock (_lock)
            {
                // The handler removes the entry when the burden is released elsewhere, so Dispose
                // does not release it twice.
                burden.Released += BurdenOnReleased;
                // Add throws if the same instance is tracked twice in one scope.
                _localBurdens.Add(instance, burden);
            }
        }

        private void BurdenOnReleased(Burden burden)
        {
            // Unsubscribing before the lock keeps one burden from firing this handler again.
            burden.Released -= BurdenOnReleased;
            lock (_lock)
            {
                // Lookup is by burden value, so the cost grows with the number of local entries.
                var instance = _localBurdens
                    .Where(b => b.Value == burden)
                    .Select(b => b.Key)
                    .SingleOrDefault();
                if (instance != null)
                {
                    Log.DebugFormat("{1} Removing burden for {0}", instance.GetType().Name, _uniqueId);
                    _localBurdens.Remove(instance);
                }
            }
        }

        public void Dispose()
        {
            Log.DebugFormat("{2} Disposing with {0} pending interceptors, {1} local burdens", _pendingTrack.Count(), _localBurdens.Count(), _uniqueId);
            // Interceptors still pending have no proxy in this scope, so the root policy takes
            // ownership.
            var pendingTrack = RemoveAllPendingInterceptors();
            foreach (var track in pendingTrack)
            {
                var interceptor = track.Key;
                var burden = track.Value;
                Log.DebugFormat("Pushing {0} into root policy. Looks like it was a singleton factory after all.", interceptor.GetType().Name);
                _rootPolicy.Track(interceptor, burden);
            }

            // The snapshot is taken under the lock and released outside it, because Release raises
            // BurdenOnReleased, which takes the lock again.
            var localBurdens = RemoveAllLocalBurdens();
            foreach (var burden in localBurdens)
            {
                burden.Release();
            }
        }

        private Burden FindLocalBurden(object instance)
        {
            lock (_lock)
            {
                return _localBurdens.ContainsKey(instance) ? _localBurdens[instance] : null;
            }
        }

        /// <summary>
        /// Returns an array copy so callers can iterate after the dictionary is cleared.
        /// </summary>
        private IEnumerable<KeyValuePair<TypedFactoryInterceptor, Burden>> RemoveAllPendingInterceptors()
        {
            lock (_lock)
            {
                var pendingTrack = _pendingTrack.ToArray();
                _pendingTrack.Clear();
                return pendingTrack;
            }
        }

        private IEnumerable<Burden> RemoveAllLocalBurdens()
        {
            lock (_lock)
            {
                var localBurdens = _localBurdens.Values.ToArray();
                _localBurdens.Clear();
                return localBurdens;
            }
        }
    }
}
