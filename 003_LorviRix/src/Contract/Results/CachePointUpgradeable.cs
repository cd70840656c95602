/*
 * States a cache point's upgrade status, from NotInitted (0) through BlockedDueToNoCpVersionInfo
 * (6).
 */
using LorviRix.Contract.Results.Interfaces;

namespace LorviRix.Contract.Results
{
    public enum CachePointUpgradeable
    {
        NotInitted,
        UpToLatest,
        CanBeUpgraded,
        NoUpgradeAvailable,
        BlockedDueToOutstandingTasks,
        Custom,
        BlockedDueToNoCpVersionInfo
    }
}
