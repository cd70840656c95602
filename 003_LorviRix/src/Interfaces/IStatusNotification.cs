/*
 * Reports a status, given as a resource id with format arguments.
 */
using LorviRix.Resources;

namespace LorviRix.Interfaces
{
    public interface IStatusNotification
    {
        void UpdateStatus(WorkTicketResId status, params object[] args);
    }
}
