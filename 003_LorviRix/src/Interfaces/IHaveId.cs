/*
 * Exposes an Id whose type is covariant in T.
 */
namespace LorviRix.Interfaces
{
    public interface IHaveId<out T>
    {
        T Id { get; }
    }
}
