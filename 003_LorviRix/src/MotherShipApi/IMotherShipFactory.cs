/*
 * Creates IMotherShip instances and also inherits the IRelease contract.
 */
using LorviRix.Lifecycle;

namespace LorviRix.MotherShipApi
{
    public interface IMotherShipFactory : IRelease
    {
        IMotherShip Create();
    }
}
