/*
 * Upgrader result that carries the current and new appliance versions and whether, and why, the
 * upgrade is blocked.
 */
namespace LorviRix.Contract.Upgrade
{
    public class VersionsResult : BaseUpgraderResult
    {
        public string CurrentApplianceVersion { get; set; }
        public string NewApplianceVersion { get; set; }
        public bool UpgradeIsBlocked { get; set; }
        public string ReasonUpgradeIsBlocked { get; set; }
    }
}
