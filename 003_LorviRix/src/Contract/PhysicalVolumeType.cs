/*
 * Names physical volume kinds, with Invalid last at value 7.
 */
namespace LorviRix.Contract
{
    public enum PhysicalVolumeType
    {
        Registry,
        Boot,
        Gold,
        UserConfig,
        UserData,
        AppPack,
        SpecificData,
        Invalid,
    }
}
