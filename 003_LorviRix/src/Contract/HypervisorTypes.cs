/*
 * Lists hypervisor platforms numbered 0 to 6, with Unknown last.
 */
namespace LorviRix.Contract
{
    public enum HypervisorTypes
    {
        VMware,
        HyperV,
        Azure,
        XenServer,
        Nutanix,
        Gcp,
        Unknown,
    }
}
