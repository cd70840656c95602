/*
 * Wraps a by-argument factory in a ServiceHolder whose service comes from calling Create<T>(type).
 */
namespace LorviRix.Lifecycle
{
    public class FactoryByArgHolder<T, TArg> : ServiceHolder<IServiceFactoryByArg<TArg>, T> where T : class
    {
        public FactoryByArgHolder(IServiceFactoryByArg<TArg> factory, TArg type) : base(factory, (f) => f.Create<T>(type))
        {
        }

    }
}
