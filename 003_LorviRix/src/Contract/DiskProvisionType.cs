/*
 * Names the two disk provisioning modes, Thick (0) and Thin (1).
 */
namespace LorviRix.Contract
{
    public enum DiskProvisionType
    {
        Thick,
        Thin
    }
}
