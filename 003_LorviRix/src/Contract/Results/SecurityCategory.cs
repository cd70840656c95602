/*
 * Empty error category that other categories, such as InvalidSessionCategory, derive from.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class SecurityCategory : ErrorCategory
    {
    }
}
