using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Lifestyle.Pool;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using LorviRix.Base;
using LorviRix.EventManager;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.BlockingPool
{
    /// <summary>
    /// A fixed number of instances, and Request blocks until one is free. After initialization the
    /// semaphore count equals the available count; before that, its single token lets one caller
    /// build the pool.
    /// </summary>
    [Serializable]
    public sealed class BlockingPool : IPool
    {
        private readonly Stack<Burden> _available;
        /// <summary>
        /// These instances had already been claimed by a waiting Request when access changed. They
        /// are handed out once and destroyed on release.
        /// </summary>
        private readonly Stack<Burden> _forDispose;
        private readonly IComponentActivator _componentActivator;
        private readonly int _initialSize;
        private readonly int _maxsize;
        /// <summary>
        /// Instances handed out that are destroyed instead of recycled when released.
        /// </summary>
        private readonly Dictionary<object, Burden> _dispose = new Dictionary<object, Burden>();
        private readonly Dictionary<object, Burden> _inUse = new Dictionary<object, Burden>();
        private readonly ReaderWriterLockSlim _rwlock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly Semaphore _availablePoolCountSemaphore;
        private bool _initialized = false;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public BlockingPool(int maxsize, IComponentActivator componentActivator, IEventManager eventManager)
        {
            _available = new Stack<Burden>(maxsize);
            _forDispose = new Stack<Burden>(maxsize);
            _initialSize = maxsize;
            _maxsize = maxsize;
            // The initial count of 1 is the initialization token. For example, with maxsize 4: the
            // token is taken (0), four releases give 4, and the builder's own wait leaves 3.
            _availablePoolCountSemaphore = new Semaphore(1, _maxsize);
            _componentActivator = componentActivator;

            if (eventManager != null)
            {
                eventManager.Subscribe<LogPoolStateEvent>(OnLogPoolStateEvent);
                Log.InfoFormat($@"Subscribing to {nameof(InfrastructureAccessChangeEvent)}");
                eventManager.Subscribe<InfrastructureAccessChangeEvent>(OnInfrastructureAccessChangeEvent);
            }
            else
            {
                Log.InfoFormat($@"Will not subscribe to {nameof(InfrastructureAccessChangeEvent)}");
            }
        }

        private void OnLogPoolStateEvent(object sender, LogPoolStateEvent @event)
        {
            Log.InfoFormat($"BlockingPool MaxSize: {_maxsize} #-Available: {_available.Count} #-InUse: {_inUse.Count} #-dispose: {_dispose.Count}");
        }

        /// <summary>
        /// In-use instances move to _dispose so Release destroys them. Free instances are destroyed
        /// immediately.
        /// </summary>
        private void OnInfrastructureAccessChangeEvent(object sender, InfrastructureAccessChangeEvent @event)
        {
            Log.Info("OnInfrastructureAccessChangeEvent()");
            using (new ScopedAction(_rwlock.EnterWriteLock, _rwlock.ExitWriteLock))
            {
                Log.InfoFormat($"Before Cleanup #-Available: {_available.Count} #-InUse: {_inUse.Count} #-dispose: {_dispose.Count}");
                foreach (var kvp in _inUse)
                {
                    _dispose.Add(kvp.Key, kvp.Value);
                }
                _inUse.Clear();

                // Each token taken here matches one unclaimed instance, so that instance can be
                // destroyed immediately.
                while (_availablePoolCountSemaphore.WaitOne(0))
                {
                    if (_initialized == false)
                    {
                        Log.Info("New credentials came in but queue still not initialized.  Returning now");
                        // The pool is not built yet, so the token just taken is given back.
                        _availablePoolCountSemaphore.Release();
                        return;
                    }
                    var obj = _available.Pop();
                    _componentActivator.Destroy(obj.Instance);
                }

                // Any entries left had their token taken by a Request that has not popped yet.
                // Those callers will receive them from _forDispose.
                if (_available.Count > 0)
                    Log.InfoFormat($"Found {_available.Count} entries already spoken for on the available queue, moving them to the forDispose queue");

                while (_available.Count > 0)
                {
                    var b = _available.Pop();
                    _forDispose.Push(b);
                }

                // Releasing a single token makes the next Request rebuild the pool.
                _initialized = false;
                _availablePoolCountSemaphore.Release();
                Log.InfoFormat($"After Cleanup #-Available: {_available.Count} #-InUse: {_inUse.Count} #-dispose: {_dispose.Count}");
            }
        }

        /// <summary>
        /// Only free burdens are released; in-use entries are just dropped from tracking.
        /// </summary>
        public void Dispose()
        {
            using (new ScopedAction(_rwlock.EnterWriteLock, _rwlock.ExitWriteLock))
            {
                foreach (Burden b in _available)
                {
                    // Let the container know we essentially want to shut down.
                    b.Release();
                }

                _inUse.Clear();
                _available.Clear();
            }
        }


        /// <summary>
        /// Returns false for a recycled instance so it is kept. Returns true only after destroying
        /// a retired one.
        /// </summary>
        public bool Release(object instance)
        {
            Log.DebugFormat($@"Releasing an instance: Available = {_available.Count} In Use={_inUse.Count}, Dispose={_dispose.Count} : {new System.Diagnostics.StackTrace()}");
            using (new ScopedAction(_rwlock.EnterWriteLock, _rwlock.ExitWriteLock))
            {
                Burden b;
                bool isValid = false;
                if (_inUse.TryGetValue(instance, out b))
                {
                    isValid = true;
                    _inUse.Remove(instance);
                }
                else if (_dispose.TryGetValue(instance, out b))
                {
                    _dispose.Remove(instance);
                }
                else
                {
                    Log.WarnFormat("Did not find our instance on the inuse or dispose queue.");
                    return false;
                }

                //we only process  valid instances (taken from the pool available queue) the other ones taken from the dispose queue will be picked up on the destroyinstance method.
                if (isValid)
                {
                    if (instance is IRecyclable r)
                    {
                        r.Recycle();
                    }

                    // The entry is pushed before the token is released, so a woken Request finds
                    // something to pop.
                    _available.Push(b);
                    _availablePoolCountSemaphore.Release();

                    Log.DebugFormat(
                        $@"Recycling an instance: Available = {_available.Count} In Use={_inUse.Count}, Dispose={_dispose.Count}"
                    );

                    //Due this is a blocking queue -  we dont want to destroy this instance since cas will return this this instance 
                    return false;
                }
            }

            // Destroy the instance since it was on the Dispose Queue
            Log.InfoFormat($"Destroying an instance because it was on the dispose queue!");

            // Runs outside the lock.
            _componentActivator.Destroy(instance);

            return true;
        }

        public object Request(CreationContext context, Func<CreationContext, Burden> creationCallback)
        {
            Log.DebugFormat($@"Requesting an instance: Available = {_available.Count} In Use={_inUse.Count}, Dispose={_dispose.Count} : {new System.Diagnostics.StackTrace()}");

            // Blocks until an instance or the initialization token is free.
            _availablePoolCountSemaphore.WaitOne();
            try
            {
                // Only the token holder gets here while the pool is uninitialized. After its own
                // build it takes one of the new tokens; if another caller built first, the token
                // it already holds is used.
                while (_initialized == false)
                {
                    if (Initialize(creationCallback, context))
                    {
                        _availablePoolCountSemaphore.WaitOne(); 
                    }
                }

                Burden b;
                using (new ScopedAction(_rwlock.EnterWriteLock, _rwlock.ExitWriteLock))
                {
                    // An empty stack means access changed after this caller got its token, so it
                    // is served a retired instance that is destroyed on release.
                    if (_available.Count != 0)
                    {
                        b = _available.Pop();
                        _inUse.Add(b.Instance, b); ;
                    }
                    else
                    {
                        Log.InfoFormat("Pulling from the dispose list because available is empty");
                        b = _forDispose.Pop();
                        _dispose.Add(b.Instance, b);
                    }
                }

                // Ties the pooled burden to this resolution.
                context.AttachExistingBurden(b);
                Log.DebugFormat($@"Obtained an instance: Available = {_available.Count} In Use={_inUse.Count}, Dispose={_dispose.Count}");
                return b.Instance;
            }
            catch (Exception)
            {
                //Since this instance didnt make it we need to release it.
                _availablePoolCountSemaphore.Release();
                throw;
            }
        }


        /// <summary>
        /// Instances are created outside the lock. If the pool was initialized meanwhile, they are
        /// destroyed and false is returned.
        /// </summary>
        private bool Initialize(Func<CreationContext, Burden> createCallback, CreationContext c)
        {
            Log.InfoFormat($@"Attempting to initializing the instances, will create {_initialSize} instances");

            var createdBurdens = new Stack<Burden>();
            for (var i = 0; i < _initialSize; i++)
            {
                var b = createCallback(c);
                createdBurdens.Push(b);
            }

            using (new ScopedAction(_rwlock.EnterWriteLock, _rwlock.ExitWriteLock))
            {
                if (!_initialized)
                {
                    _initialized = true;
                    foreach (Burden b in createdBurdens)
                    {
                        _available.Push(b);
                        // One token per instance pushed.
                        _availablePoolCountSemaphore.Release();
                    }
                    Log.InfoFormat($@"Initialized: #-Available: {_available.Count} #-InUse: {_inUse.Count}, #-dispose: {_dispose.Count}");

                    return true;
                }
            }

            // somebody beat us to the initialization
            foreach (Burden b in createdBurdens)
            {
                _componentActivator.Destroy(b.Instance);
            }

            Log.InfoFormat($@"Someone beat us to the initialization");

            return false;
        }
    }
}
