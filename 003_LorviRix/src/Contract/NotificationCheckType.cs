/*
 * Names three notification check kinds: UserDesktop, CachePoint and ManagementAppliance.
 */
namespace LorviRix.Contract
{
    public enum NotificationCheckType
    {
        UserDesktop,
        CachePoint,
        ManagementAppliance
    }
}
