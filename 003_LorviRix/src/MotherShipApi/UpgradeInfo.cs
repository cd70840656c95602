using System.Runtime.Serialization;

namespace LorviRix.MotherShipApi
{
    /// <summary>
    /// The latest upgrade that the mother ship offers for a version.
    /// </summary>
    [DataContract]
    public class UpgradeInfo
    {
    }
}
