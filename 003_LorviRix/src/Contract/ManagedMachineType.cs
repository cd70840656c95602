/*
 * Tells whether a managed machine is a Desktop (0) or a SessionHost (1).
 */
namespace LorviRix.Contract
{
    public enum ManagedMachineType
    {
        Desktop,
        SessionHost,
    }
}
