/*
 * An IStatusNotification whose UpdateStatus ignores every status and argument.
 */
using LorviRix.Resources;

namespace LorviRix.Interfaces
{
	public class NoOpStatusNotification : IStatusNotification
	{
		public void UpdateStatus(WorkTicketResId status, params object[] args)
		{
		}
	}
}
