using System;
using LorviRix.Contract.Queries.Interfaces;

namespace LorviRix.Contract.Queries
{
    /// <summary>
    /// Base class for all Queries
    /// </summary>
    [Serializable]
    public abstract class QueryBase : IQuery
    { }
}
