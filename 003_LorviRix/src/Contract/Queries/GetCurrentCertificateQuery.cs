using System.Runtime.Serialization;
using LorviRix.Contract.Queries.Interfaces;

namespace LorviRix.Contract.Queries
{
    ///<summary>Query to access current certificate</summary>
    [DataContract]
    public class GetCurrentCertificateQuery : IQuery
    {}
}
