namespace LorviRix.Contract.Queries.Interfaces
{
    /// <summary>
    /// Marks a query that a query handler takes.
    /// </summary>
    public interface IQuery
    {
    }
}
