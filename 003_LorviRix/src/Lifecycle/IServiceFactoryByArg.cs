/*
 * Obsolete factory that creates a service T selected by an argument.
 */
namespace LorviRix.Lifecycle
{
    public interface IServiceFactoryByArg<in TArg> : IRelease
    {
        [System.Obsolete("Use FactoryByArgHolder")]
        T Create<T>(TArg entityType);
    }
}
