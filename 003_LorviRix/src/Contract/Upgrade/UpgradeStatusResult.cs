/*
 * Upgrader result that reports completion, a restart-on-reboot flag, a status resource id and an
 * argument array.
 */
using LorviRix.Resources;

namespace LorviRix.Contract.Upgrade
{
    public class UpgradeStatusResult : BaseUpgraderResult
    {
        public bool Completed { get; set; }
        public bool RestartOnReboot { get; set; }
        public WorkTicketResId StatusResId { get; set; }
        public object[] Args { get; set; }
    }
}
