/*
 * Anything that exposes a read-only string Name.
 */
namespace LorviRix.Interfaces
{
    public interface IHaveName
    {
        string Name { get; }
    }
}
