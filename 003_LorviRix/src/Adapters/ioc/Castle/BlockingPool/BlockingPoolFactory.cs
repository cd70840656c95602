using Castle.MicroKernel;
using Castle.MicroKernel.Lifestyle.Pool;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.Adapters.ioc.Castle.BlockingPool
{
    /// <summary>
    /// The pool size is the initial size. Without an event manager, pools never retire instances on
    /// access changes.
    /// </summary>
    public class BlockingPoolFactory : IPoolFactory
    {
        private readonly IEventManager _eventManager;

        public BlockingPoolFactory(IEventManager eventManager)
        {
            _eventManager = eventManager;
        }

        /// <summary>
        /// Creates a <see cref="BlockingPool"/> with the specified information.
        /// </summary>
        /// <param name="initialsize">Initial Size of the pool</param>
        /// <param name="maxSize">Not used; the pool size is <paramref name="initialsize"/></param>
        /// <param name="activator"></param>
        /// <returns></returns>
        public IPool Create(int initialsize, int maxSize, IComponentActivator activator)
        {
            // maxSize is ignored.
            return new BlockingPool(initialsize,activator, _eventManager);
        }
    }
}
