/*
 * Action an interceptor runs against the message being handled.
 */
namespace LorviRix.Hooks
{
    public interface IInterceptorAction
    {
        void Action(object messageToHandle);
    }
}
