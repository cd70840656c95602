/*
 * Detects the hypervisor and returns it as a HypervisorTypes value.
 */
using LorviRix.Contract;

namespace LorviRix.Interfaces
{
    public interface IHypervisorTypeDetectorService
    {
        HypervisorTypes GetHypervisorType();
    }
}
