/*
 * Distinguishes a plain Location (0) from an AffinityGroup (1).
 */
namespace LorviRix.Contract
{
    public enum LocationType
    {
        Location,
        AffinityGroup
    }
}
