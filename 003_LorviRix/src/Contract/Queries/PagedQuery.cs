namespace LorviRix.Contract.Queries
{
    /// <summary>
    /// Query that is intended be paged.  This is the least-restrictive paged query and is to be inherited by more restrictive paged queries.
    /// </summary>
    public abstract class PagedQuery : QueryBase
    {
        /// <summary>
        /// starting position of retrieving entities
        /// </summary>
        public int? Start { get; set; }

        /// <summary>
        /// number of entities to retrieve
        /// </summary>
        public int? PageSize { get; set; }

        /// <summary>
        /// entitiy property to sort by
        /// </summary>
        public string SortBy { get; set; }

        /// <summary>
        /// Flag if we need to query the total count of the entities
        /// </summary>
        public bool QueryTotalCount { get; set; }
    }
}
