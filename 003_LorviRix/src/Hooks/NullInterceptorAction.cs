namespace LorviRix.Hooks
{
    // ReSharper disable once UnusedMember.Global
    public class NullInterceptorAction : IInterceptorAction
    {
        /// <summary>
        /// Does nothing. It is returned when no action with the requested name is registered.
        /// </summary>
        public void Action(object messageToHandle)
        {
        }
    }
}
