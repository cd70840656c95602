/*
 * Adds no members to ResultBase; only the type distinguishes this result.
 */
using LorviRix.Contract.Results;

namespace LorviRix.Contract.Upgrade
{
    public class StartUpgradeResult : ResultBase
    { }
}
