/*
 * Factory contract that produces an AzureMetadataInstanceCompute object.
 */
namespace LorviRix.Services.Azure
{
    public interface IAzureMetadataInstanceComputeFactory
    {
        AzureMetadataInstanceCompute Create();
    }
}
