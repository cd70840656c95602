/*
 * Hands events to an IEventManager on one background thread so publishers do not wait on
 * subscribers. Publish puts the sender, optional type and event on a blocking queue; the thread
 * created by Start takes them off in order and calls the matching Publish overload of the manager.
 * Start must come before Publish. Stop closes the queue to new events and waits for the thread,
 * and Dispose calls Stop only once.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using log4net;
using LorviRix.Base;
using Castle.Core;
using LorviRix.EventManager.Interfaces;

namespace LorviRix.EventManager.Adapters.AsyncEventPublisher
{
    public sealed class AsyncEventPublisher : IAsyncEventPublisher, IStartable, IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private bool disposed;
        /// <summary>
        /// One queued publication; a null Type selects the manager overload that takes the type
        /// from the event itself.
        /// </summary>
        private struct EventInfo
        {
            public object Sender { get; set; }
            public Type Type { get; set; }
            public IEvent Event { get; set; }
        }

        private readonly IEventManager _eventManager;
        private Thread _dispatchThread;
        private BlockingCollection<EventInfo> _queue;

        public AsyncEventPublisher(IEventManager eventManager)
        {
            _eventManager = eventManager;
        }

        #region IAsyncEventPublisher Members

        public void Publish(object sender, IEvent eventObj)
        {
            Publish(sender, null, eventObj);
        }

        public void Publish(object sender, Type type, IEvent eventObj)
        {
            // Also true after Stop, which sets the queue back to null.
            if (_queue == null)
            {
                throw new InvalidOperationException("Events cannot be published until after Start() has been called.");
            }

            // Once Stop has called CompleteAdding, Add throws InvalidOperationException.
            _queue.Add(new EventInfo
                           {
                               Sender = sender,
                               Type = type,
                               Event = eventObj,
                           });
        }

        #endregion

        #region IService Members

        public void Start()
        {
            _queue = new BlockingCollection<EventInfo>();
            _dispatchThread = new Thread(DispatchThreadProc);
            _dispatchThread.Start();
        }

        public void Stop()
        {
            TimeSpan waitPeriod = TimeSpan.FromSeconds(10);

            if (_queue != null)
            {
                // CompleteAdding lets the consuming loop end once the events already queued have
                // been dispatched.
                _queue.CompleteAdding();
            }

            // Waits up to 10 s. After that the queue is released without disposal, so the thread
            // can finish draining it.
            bool dispatchExited = true;
            if (_dispatchThread != null && !_dispatchThread.Join(waitPeriod))
            {
                Log.ErrorFormat("Event dispatch thread did not exit after {0}.  Continuing anyway...", waitPeriod);
                dispatchExited = false;
            }

            _dispatchThread = null;
            if (_queue != null)
            {
                // The queue is disposed only when the thread has exited; a thread still draining
                // it would otherwise fail on a disposed collection.
                if (dispatchExited)
                {
                    _queue.Dispose();
                }
                _queue = null;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (!disposed)
            {
                // Stop is safe to run when Start never ran, as both fields are then null.
                Stop();

                disposed = true;
            }
        }

        #endregion

        private void DispatchThreadProc()
        {
            // Blocks while the queue is empty and ends only when adding is complete and every
            // queued event has been taken.
            foreach (var e in _queue.GetConsumingEnumerable())
            {
                try
                {
                    if (e.Type == null)
                    {
                        _eventManager.Publish(e.Sender, e.Event);
                    }
                    else
                    {
                        _eventManager.Publish(e.Sender, e.Type, e.Event);
                    }
                }
                catch (Exception ex)
                {
                    // A failing subscriber is logged and the loop goes on with the next event, so
                    // one exception does not end the thread.
                    Log.ErrorFormat("Error publishing event (sender = {0}, event = {1}): {2}", e.Sender, e.Event, ex);
                }
            }
        }
    }
}
