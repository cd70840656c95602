/*
 * Enumerates two client identifiers, each stored as a fixed 32-bit integer.
 */
namespace LorviRix.Comm.LegacyRPC
{
    public enum S2SClientId
    {
        Blws = 1296122444,
        Desktop = 1094932597
    }
}
