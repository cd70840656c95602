/*
 * Wraps an ICreateRelease factory in a ServiceHolder whose service comes from the factory's
 * Create().
 */
namespace LorviRix.Lifecycle
{
    public class FactoryHolder<TService> : ServiceHolder<ICreateRelease<TService>, TService> where TService : class
    {
        public FactoryHolder(ICreateRelease<TService> factory) : base(factory, (f) => f.Create())
        {
        }

    }
}
