using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Lifestyle;
using Castle.MicroKernel.Lifestyle.Pool;
using log4net;

namespace LorviRix.Adapters.ioc.Castle.LifestyleManagers
{
    public abstract class PerInstancePooledLifestyle : AbstractLifestyleManager
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }

    /// <summary>
    /// Keeps one fixed-size pool per context value of type T, and resolves transiently when no such
    /// context is passed.
    /// </summary>
    public abstract class PerInstancePooledLifestyle<T> : PerInstancePooledLifestyle
    {
        private readonly IDictionary<T, IPool> _pools = new Dictionary<T, IPool>();
        /// <summary>
        /// Maps each instance handed out back to its pool so Release returns it to the right one.
        /// </summary>
        private readonly IDictionary<object, IPool> _pooledInstances = new Dictionary<object, IPool>();

        private readonly object _syncRoot = new object();

        private IPoolFactory _poolFactory;

        protected abstract int PoolSize { get; }

        public override void Init(IComponentActivator componentActivator, IKernel kernel, ComponentModel model)
        {
            base.Init(componentActivator, kernel, model);
            _poolFactory = kernel.Resolve<IPoolFactory>();
        }

        public override void Dispose()
        {
            foreach (IPool pool in _pools.Values)
            {
                pool.Dispose();
            }
            // Instances still listed in _pooledInstances are not cleared here.
            _pools.Clear();
        }

        public override bool Release(object instance)
        {
            IPool pool;
            lock (_syncRoot)
            {
                if (_pooledInstances.TryGetValue(instance, out pool))
                    _pooledInstances.Remove(instance);
            }

            // Instances not in the map came from the transient path.
            if (pool == null)
            {
                Log.DebugFormat("Releasing transient instance: Type={0}", instance.GetType().Name);
                return base.Release(instance);
            }

            Log.DebugFormat("Releasing pooled instance: Type={0}", instance.GetType().Name);
            return pool.Release(instance);
        }

        public override object Resolve(CreationContext context, IReleasePolicy releasePolicy)
        {
            if (context.HasAdditionalArguments)
            {
                // Only the first additional argument is checked, and it must be exactly T;
                // subtypes fall to the transient path.
                var ctx = context.AdditionalArguments.Select(x => x.Value).FirstOrDefault();
                if (ctx != null && ctx.GetType() == typeof (T))
                {
                    var typedCtx = (T) ctx;
                    IPool pool;
                    lock (_syncRoot)
                    {
                        if (!_pools.TryGetValue(typedCtx, out pool))
                        {
                            Log.InfoFormat("Creating Pool: Type={0} context={1}", context.RequestedType.Name, ctx);
                            // Initial and maximum size are both PoolSize.
                            pool = _poolFactory.Create(PoolSize, PoolSize, ComponentActivator);
                            _pools[typedCtx] = pool;
                        }
                    }

                    var instance  = pool.Request(context, creationContext =>
                    {
                        Log.DebugFormat("Creating instance: Type={0} context={1}", context.RequestedType.Name, ctx);
                        var burden = creationContext.CreateBurden(ComponentActivator, false);
                        ComponentActivator.Create(creationContext, burden);
                        // The pool creates its burden here, so it is tracked with the release
                        // policy of the first request.
                        Track(burden, releasePolicy);
                        if (burden.Instance == null)
                            Log.Error("Burden Instance is null");
                        return burden;
                    });

                    Log.DebugFormat("Obtained pooled instance: Type={0}, context={1}", instance.GetType().Name, ctx);

                    // Add throws if the pool hands out an instance that is still marked as in use.
                    lock (_syncRoot)
                    {
                        _pooledInstances.Add(instance, pool);
                    }
                    return instance;
                }
            }

            Log.DebugFormat("Creating transient instance: Type={0}", context.RequestedType.Name);
            var transientInstance = base.Resolve(context, releasePolicy);
            return transientInstance;
        }
    }
}
