namespace LorviRix.Comm.Remoting.Interfaces
{
    /// <summary>
    /// Call Initialize before the proxies are first used, so static constructors do not deadlock.
    /// </summary>
    public interface IRemotingGatewayFactory
    {
        /// <summary>
        /// A pass through to initialize all the autoinitialized proxies. This helps avoid deadlock on the static constructors. 
        /// </summary>
        void Initialize();
    }

    /// <summary>
    /// Joins the gateway of one command type to its handler on the remoting host.
    /// </summary>
    public interface IRemotingGatewayFactory<TCommand, TResult> : IRemotingGatewayFactory
        where TCommand : RemotingCommand
        where TResult : RemotingResult
    {
    }
}
