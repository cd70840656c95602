/*
 * Adds no members; it reuses the inherited validation error list under its own category type.
 */
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class AzureDeploymentsValidationErrorCategory : ConnectorConfigValidationErrorCategory
    {
    }
}
