/*
 * Turns on forwarding of an event type to a remote client; the type is chosen by generic argument
 * or by Type, with an optional async flag.
 */
using LorviRix.Comm.Remoting.Interfaces;

namespace LorviRix.EventManager.Interfaces
{
    public interface IDistributedEventManager
    {
        void EnableForwarding<TEvent>( IRemotingClientContext remoteClient ) where TEvent : IEvent;
        void EnableForwarding<TEvent>( IRemotingClientContext remoteClient, bool isAsync ) where TEvent : IEvent;

        void EnableForwarding( System.Type eventType, IRemotingClientContext remoteClient );
        void EnableForwarding( System.Type eventType, IRemotingClientContext remoteClient, bool isAsync );
    }
}
