/*
 * Pairs a Sid with an item id of covariant type T.
 */
namespace LorviRix.Interfaces
{
    public interface IAssignment<out T>
    {
        string Sid { get; }
        T ItemId {get;}
    }
}
