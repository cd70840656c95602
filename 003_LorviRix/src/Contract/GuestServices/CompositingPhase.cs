/*
 * PreLogon is 0 and PostLogon is 1, while OnDemand is int.MaxValue, which places it numerically
 * after both.
 */
namespace LorviRix.Contract.GuestServices
{
    public enum CompositingPhase
    {
        PreLogon,
        PostLogon,
        OnDemand = 0x7FFFFFFF
    }
}
