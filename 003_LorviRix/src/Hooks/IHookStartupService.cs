namespace LorviRix.Hooks
{
    /// <summary>
    /// Registers the hooks that the hook configuration section names when it starts.
    /// </summary>
    public interface IHookStartupService
    {
    }

    /// <summary>
    /// Marks a hook type registered by the hook startup service.
    /// </summary>
    public interface IHook
    {
    }
}
