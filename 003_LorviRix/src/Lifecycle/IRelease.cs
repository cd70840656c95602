/*
 * Releases an object of any type T back to its provider.
 */
namespace LorviRix.Lifecycle
{
    public interface IRelease
    {
        void Release<T>(T obj);
    }
}
