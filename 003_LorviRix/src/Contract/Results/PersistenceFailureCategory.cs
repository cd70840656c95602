/*
 * Empty error category with no data members, so only its type conveys the failure.
 */
using LorviRix.Contract.Attributes;
using LorviRix.Validation;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class PersistenceFailureCategory : ErrorCategory
    {
    }
}
