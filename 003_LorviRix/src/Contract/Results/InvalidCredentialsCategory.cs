using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Error is due to invalid credentials.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvalidCredentialsCategory : ErrorCategory
    {
    }
}
