/*
 * Extends the in-process event manager so events of chosen types are also sent to remote clients.
 * EnableForwarding records clients per event type and, on the first registration of a type,
 * subscribes a sender handler that is either synchronous or queue-based. The synchronous handler
 * forwards at once; the async one queues the event, and a thread-pool wait, woken by a signal or
 * every three seconds, drains the queue. Forwarding wraps the event in an EventForwardCommand and
 * invokes it on each client, and on the receiving side EventForwardCommandHandler republishes it
 * locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;
using LorviRix.Logging;
using LorviRix.Comm.Remoting;
using LorviRix.Comm.Remoting.Interfaces;
using LorviRix.Base;
using LorviRix.EventManager.Adapters.BaseEventManager;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.EventManager.Adapters.DistributedEventManager
{
    public class DistributedEventManager : BaseEventManager.BaseEventManager, IDistributedEventManager
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Remote clients per forwarded event type, written under _lockObj.
        /// </summary>
        private Dictionary<Type, List<IRemotingClientContext>> ForwardingEvents { get; set; }
        private readonly object _lockObj = new Object();

        private AutoResetEvent ProcessQueueEvent { get; set; }
        private RegisteredWaitHandle QueueThreadHandle { get; set; }
        private readonly Queue<IEvent> _asyncEventsQueue = new Queue<IEvent>();
        /// <summary>
        /// 1 while a ProcessEventQueue run is active and 0 otherwise; swapped with Interlocked so
        /// only one run drains the queue at a time.
        /// </summary>
        private int _processingQueue;
        private TimeSpan PollingInterval { get; set; }

        public DistributedEventManager()
        {
            ForwardingEvents = new Dictionary<Type, List<IRemotingClientContext>>();
            ProcessQueueEvent = new AutoResetEvent(false);
            PollingInterval = TimeSpan.FromSeconds(3);
            QueueThreadHandle = null;
        }

        public void EnableForwarding(Type eventType, IRemotingClientContext remoteClient)
        {
            EnableForwarding(eventType, remoteClient, false);
        }

        public void EnableForwarding(Type eventType, IRemotingClientContext remoteClient, bool isAsync)
        {
            lock (_lockObj)
            {
                // Only the first registration of a type subscribes a handler, so the sync or async
                // choice made then holds for that type and a later isAsync value is ignored.
                if (!ForwardingEvents.ContainsKey(eventType))
                {
                    ForwardingEvents.Add(eventType, new List<IRemotingClientContext>());
                    if (isAsync)
                    {
                        Subscribe(eventType, AsyncRemoteEventSender<IEvent>);
                        if (QueueThreadHandle == null)
                        {
                            // Registered once for the whole manager rather than per type; the
                            // callback runs whenever ProcessQueueEvent is set or PollingInterval
                            // passes, and keeps doing so because executeOnlyOnce is false.
                            QueueThreadHandle = ThreadPool.RegisterWaitForSingleObject(ProcessQueueEvent,
                                                                                       ThreadWrapper.GetCallback(ProcessEventQueue),
                                                                                       null, PollingInterval, false);
                            Log.Debug("Started asynchronous distributed event handler.");
                        }
                    }
                    else
                    {
                        Subscribe(eventType, RemoteEventSender<IEvent>);
                    }
                }

                // A client already listed is not added again, so it receives each event once per
                // type.
                if (!ForwardingEvents[eventType].Contains(remoteClient))
                {
                    ForwardingEvents[eventType].Add(remoteClient);
                }
            }
        }

        public void EnableForwarding<TEvent>(IRemotingClientContext remoteClient) where TEvent : IEvent
        {
            EnableForwarding<TEvent>(remoteClient, false);
        }

        public void EnableForwarding<TEvent>(IRemotingClientContext remoteClient, bool isAsync) where TEvent : IEvent
        {
            EnableForwarding(typeof (TEvent), remoteClient, isAsync);
        }

        private void RemoteEventSender<TEvent>(object sender, TEvent eventObj) where TEvent : IEvent
        {
            // Events republished by EventForwardCommandHandler came from a remote peer and are not
            // sent out again, which keeps two managers forwarding the same type from passing one
            // event back and forth.
            if (sender.GetType() == typeof (EventForwardCommandHandler))
            {
                return;
            }
            // When subscribed as IEvent, the runtime type is passed on; ForwardEvent finds the
            // registered type that it is or derives from.
            var eventType = typeof(TEvent) == typeof(IEvent) ? eventObj.GetType() : typeof(TEvent);
            ForwardEvent(eventType, eventObj);
        }

        private void ForwardEvent(Type eventType, IEvent eventObj)
        {
            try
            {
                Log.DebugFormat("Forwarding Event {0} -> {1}", eventType.Name, eventObj);
                // An event published under a registered base type is found under that type.
                List<IRemotingClientContext> destinations;
                if (!ForwardingEvents.TryGetValue(eventType, out destinations))
                    destinations = ForwardingEvents.First(forwarding => forwarding.Key.IsAssignableFrom(eventType)).Value;
                var forwardCommand = new EventForwardCommand
                {
                    Event = eventObj
                };

                // Each destination is invoked in turn. If one throws, the error is logged and
                // later destinations still receive the event.
                foreach (var dest in destinations)
                {
                    try
                    {
                        // Each call blocks until the client returns, so with synchronous
                        // forwarding the publisher waits for every destination in turn.
                        dest.Invoke<EventForwardCommand, DistributedEventResult>(forwardCommand);
                    }
                    catch (Exception e)
                    {
                        Log.Error("An exception was thrown forwarding a remote event: ", e);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("An exception was thrown forwarding a remote event: ", e);
            }
        }

        private void AsyncRemoteEventSender<TEvent>(object sender, TEvent eventObj) where TEvent : IEvent
        {
            if (sender.GetType() == typeof (EventForwardCommandHandler))
            {
                return;
            }
            // Enqueue and Set happen under the queue lock, the same lock ProcessEventQueue takes
            // to dequeue.
            lock (_asyncEventsQueue)
            {
                Log.Debug("EventManager: Queueing event");
                _asyncEventsQueue.Enqueue(eventObj);
                ProcessQueueEvent.Set();
            }
        }

        private void ProcessEventQueue(object nullObj, bool timedOut)
        {
            Log.Debug("ProcessEventQueue: Start");
            // If another run already holds the flag this call returns at once; the running one
            // keeps dequeuing until the queue is empty, and an event added just after it finishes
            // is taken by the next signal or poll.
            if (Interlocked.Exchange(ref _processingQueue, 1) != 0)
            {
                Log.Debug("ProcessEventQueue: Exit - Already processing.");
                return;
            }
            try
            {
                Log.DebugFormat("ProcessEventQueue: {0} queued events", _asyncEventsQueue.Count);
                IEvent queuedEvent;
                do
                {
                    queuedEvent = null;
                    lock (_asyncEventsQueue)
                    {
                        if (_asyncEventsQueue.Count > 0)
                        {
                            queuedEvent = _asyncEventsQueue.Dequeue();
                        }
                    }
                    if (queuedEvent != null)
                    {
                        Log.Debug("ProcessEventQueue: Sending event");
                        // Sent under its runtime type, which ForwardEvent matches to a registered
                        // type or one of its base types.
                        ForwardEvent(queuedEvent.GetType(), queuedEvent);
                    }
                } while (queuedEvent != null);
            }
            catch (Exception e)
            {
                Log.Error("An aception was thrown while processing forwardable events: ", e);
            }
            finally
            {
                // Cleared in finally so a failed run does not keep every later run out.
                Interlocked.Exchange(ref _processingQueue, 0);
                Log.Debug("ProcessEventQueue: Exit");
            }
        }
    }

    #region DistributedEventCommand

    [Serializable]
    public class DistributedEventResult : RemotingResult
    {
    }

    [Serializable]
    public class EventForwardCommand : RemotingCommand
    {
        public IEvent Event { get; set; }
    }

    public class EventForwardCommandHandler : IRemotingCommandHandler<EventForwardCommand, DistributedEventResult>
    {
        private IEventManager EventManager { get; set; }

        public EventForwardCommandHandler(IEventManager eventManager)
        {
            EventManager = eventManager;
        }

        public DistributedEventResult Handle(EventForwardCommand command)
        {
            // Publishing with this handler as sender is what the remote senders check to skip
            // forwarding the event again.
            EventManager.Publish(this, command.Event.GetType(), command.Event);
            return new DistributedEventResult
            {
                Success = true
            };
        }
    }

    #endregion
}
