/*
 * Serializable error category with no data of its own; its type alone identifies it.
 */
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class DeserializedUnknownCategory : ErrorCategory
    {
    }
}
