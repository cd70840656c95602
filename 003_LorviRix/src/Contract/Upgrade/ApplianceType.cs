/*
 * Names two appliance kinds: EnterpriseLayerManager (0) and CachePoint (1).
 */
namespace LorviRix.Contract.Upgrade
{
    public enum ApplianceType
    {
        EnterpriseLayerManager,
        CachePoint
    }
}
