namespace LorviRix.Adapters.ioc.Castle.Installers
{
    /// <summary>
    /// Covariance lets a specific attribute type be used where a broader T is expected.
    /// </summary>
    public interface IEnumSelectedServiceAttribute<out T>
    {
        T Type { get; }
        bool IsDefault { get; }
        bool IsTransient { get; }
    }
}
