using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to license request/response failure.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LicenseFailureCategory : ErrorCategory
    {
    }
}
