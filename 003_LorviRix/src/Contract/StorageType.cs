/*
 * Names storage kinds; Unknown is 0, so an unset value reads as Unknown.
 */
namespace LorviRix.Contract
{
    public enum StorageType
    {
        Unknown,
        Local,
        Network,
        ClusteredVolume
    }
}
