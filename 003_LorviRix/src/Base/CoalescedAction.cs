using System;
using System.Threading.Tasks;
using LorviRix.Base.Interfaces;

namespace LorviRix.Base
{
    /// <summary>
    /// Runs its action on the thread pool. Fire calls made while a run is waiting to start share
    /// that run; a Fire during a run queues one more run after it.
    /// </summary>
    public class CoalescedAction<T> : ICoalescedAction
    {
        private readonly Action<T> _action;
        private readonly object _lock = new object();
        private Task _last = Task.FromResult(0);
        private Task _queued;

        public CoalescedAction(Action<T> action, T context)
        {
            _action = action;
            Context = context;
        }

        public T Context { get; }

        public Task Fire()
        {
            lock (_lock)
            {
                if (_queued == null)
                {
                    _queued = _last = _last.ContinueWith(_ =>
                    {
                        lock (_lock)
                        {
                            _queued = null;
                        }
                        _action(Context);
                    }, TaskScheduler.Default);
                }
                return _queued;
            }
        }
    }

    public class CoalescedAction : CoalescedAction<Action>
    {
        public CoalescedAction(Action callback) : base(callback1 => callback1(), callback)
        {
        }
    }
}
