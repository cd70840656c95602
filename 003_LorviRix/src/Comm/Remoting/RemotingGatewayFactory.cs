/*
 * Wires a command handler into a gateway and hands the gateway to the remoting host, which
 * marshals only gateways registered before its Start runs.
 */
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.Comm.Remoting
{
  public class RemotingGatewayFactory<TCommand, TResult> : IRemotingGatewayFactory<TCommand, TResult> 
      where TCommand : RemotingCommand 
      where TResult : RemotingResult
  {
    private IRemotingGateway<TCommand, TResult> Gateway { get; set; }

    private IRemotingCommandHandler<TCommand, TResult> CommandHandler { get; set; }

    private IRemotingHost RemotingHost { get; set; }
   
    public RemotingGatewayFactory(IRemotingGateway<TCommand, TResult> gateway,
      IRemotingCommandHandler<TCommand, TResult> commandHandler,
      IRemotingHost remotingHost)
    {
      Gateway = gateway;
      CommandHandler = commandHandler;
      RemotingHost = remotingHost;
    }
    public void Initialize()
    {
      // Subscribing before registering means calls arriving after Start reach the handler; a
      // second Initialize would subscribe and register again.
      Gateway.RemotingCallEvent += CommandHandler.Handle;
      RemotingHost.RegisterGateway(Gateway);
    }
  }
}
