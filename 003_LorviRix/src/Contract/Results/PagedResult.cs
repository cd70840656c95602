using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Returning paged result
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [DataContract, Serializable]
    public class PagedResult<T> : WebResultBase
    {
        /// <summary>
        /// Number of results in the query
        /// </summary>
        [DataMember]
        public int Total { get; set; }

        /// <summary>
        /// List of the results
        /// </summary>
        [DataMember]
        public List<T> Items { get; set; }
    }
}
