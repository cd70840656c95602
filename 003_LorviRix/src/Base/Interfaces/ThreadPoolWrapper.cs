using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LorviRix.Base.Interfaces
{
    #region Interfaces

    /// <summary>
    /// Entries are addressed by key alone or by key plus a numeric id, so one key can hold several
    /// values.
    /// </summary>
    public interface ICache
    {
        /// <summary>
        /// Lookup with the key alone and lookup with key and id address different entries.
        /// </summary>
        T Lookup<T>(object key);
        T Lookup<T>(object key, long id);

        void Add(object key, object value);
        void Add(object key, long id, object value);

        void Remove(object key);
        void Remove(object key, long id);
    }

    /// <summary>
    /// Represents a collection of data that can be retreived by the key.  
    /// Does not support addition of values.
    /// Provides the ability to treat it like an IEnurmerable.
    /// </summary>
    /// <typeparam name="TKey">The type of key for this data collection</typeparam>
    /// <typeparam name="TValue">The type of data contained in this collection</typeparam>
    public interface ICachedData<in TKey, out TValue>
    {
        TValue Get(TKey key);
    }

    /// <summary>
    /// Wraps the system clock so that callers can supply a fixed time.
    /// </summary>
    public interface IClock
    {
        DateTime GetTime();
        DateTime GetUtcTime();
    }

    /// <summary>
    /// A coalesced action merges repeated Fire calls into fewer runs of one callback.
    /// </summary>
    public interface ICoalescedAction
    {
        /// <summary>
        /// The returned task lets the caller wait for the run that covers this call.
        /// </summary>
        Task Fire();
    }

    /// <summary>
    /// The factory is released through its lifecycle contract, so created actions should not
    /// outlive it.
    /// </summary>
    public interface ICoalescedActionFactory : Lifecycle.IRelease
    {
        ICoalescedAction Create(Action callback);
    }

    /// <summary>
    /// Wraps a dependency injection container so that code does not depend on one library.
    /// </summary>
    public interface IContainer
    {
        T Resolve<T>();
        T Resolve<T>(System.Collections.IDictionary arguments);
        T Resolve<T>(string key);
        T Resolve<T>(string key, System.Collections.IDictionary arguments);
        object Resolve(Type type);

        /// <summary>
        /// Anything obtained through Resolve should be given back here once the caller is done with
        /// it.
        /// </summary>
        void Release<T>(T dependency);

        /// <summary>
        /// T must implement S, which the generic constraint enforces at compile time.
        /// </summary>
        void Register<S, T>() where S : class where T : S;
        void Register(string key, Type service, Type type);
        void RegisterInstance<S>(S instance) where S : class;
    }

    /// <summary>
    /// Disposing releases whatever backs Value, so Value should not be used after Dispose.
    /// </summary>
    public interface IDisposableValue<out T> : IDisposable
    {
        T Value { get; }
    }

    public interface IGlobalStorage
    {
        void Remove(string key);
        void Set<T>(string key, T value);
        /// <summary>
        /// The persist flag chooses whether the value is kept beyond this process or held in memory
        /// only.
        /// </summary>
        void Set<T>(string key, T value, bool persist);
        T Get<T>(string key);
    }

    /// <summary>
    /// Creates keyed actions that merge repeated calls per key rather than across all keys.
    /// </summary>
    public interface IKeyedCoalescedActionFactory : Lifecycle.IRelease
    {
        IKeyedCoalescedAction<TKey, TContext> Create<TKey, TContext>();
    }

    public interface IKeyedCoalescedAction<in TKey, TContext>
    {
        /// <summary>
        /// Calls made with the same key may be merged, and the action then receives the context of
        /// the merged call.
        /// </summary>
        void Fire(TKey key, TContext context, Action<TContext> action);
    }

    public interface ILazy<out T>
    {
        T Value { get; }
        bool IsValueCreated { get; }
    }

    /// <summary>
    /// Wraps lock entry and exit so that locking can be substituted; each Enter needs a matching
    /// Exit on the same object.
    /// </summary>
    public interface IMonitor
    {
        void Enter(object obj);
        void Exit(object obj);
    }

    public interface IThreadPool
    {
        // summary:
        //     Queues a method for execution. The method executes when a thread pool thread
        //     becomes available.
        //
        // parameters:
        //   callBack:
        //     A System.Threading.WaitCallback representing the method to execute.
        //
        // returns:
        //     true if the method is successfully queued; System.NotSupportedException if
        //     the host does not support thread pool items.
        bool QueueUserWorkItem(WaitCallback callBack);
        //
        // summary:
        //     Registers a delegate to wait for a System.Threading.WaitHandle, specifying a
        //     time-out value as a System.TimeSpan and specifying whether the call is
        //     executed only once, or until the handle is signaled.
        //
        // parameters:
        //   waitObject:
        //     The System.Threading.WaitHandle to register. Use a System.Threading.WaitHandle
        //     other than the System.Threading.Mutex.
        //
        //   callBack:
        //     The System.Threading.WaitOrTimerCallback delegate to call when the waitObject
        //     parameter is signaled.
        //
        //   state:
        //     The object that is passed to the delegate.
        //
        //   timeout:
        //     The time-out represented by a System.TimeSpan. If the timeout parameter is
        //     0 (zero), the function tests the object's state and returns immediately. If timeout
        //     is -1 milliseconds, the function's time-out interval never elapses.
        //
        //   executeOnlyOnce:
        //     true to indicate that the thread will no longer wait on the waitObject parameter
        //     after the delegate has been called; false to indicate that the timer is reset every
        //     time the wait operation completes until the wait is unregistered.
        //
        // returns:
        //     The System.Threading.RegisteredWaitHandle that encapsulates the native handle.
        //
        // exceptions:
        //   System.ArgumentNullException:
        //     The waitObject parameter is null.
        RegisteredWaitHandle RegisterWaitForSingleObject(WaitHandle waitObject, WaitOrTimerCallback callBack, object state, TimeSpan timeout, bool executeOnlyOnce);
    }

    /// <summary>
    /// Runs given actions on dedicated threads - one per action - rather than queuing them on the thread pool.
    /// This interface does not have methods to wait until all actions are complete.  
    /// If this functionality is needed consider either <see cref="IThreadPool"/> or <c>ActionsFirstCounter</c> from DevDivCommon.
    /// </summary>
    public interface IThreadRunner : IDisposable
    {
        /// <summary>
        /// Schedule an action to be run on its own thread.
        /// </summary>
        /// <param name="action"></param>
        void RunOnThread(Action action);

        /// <summary>
        /// Schedule an action to be run on its own thread.
        /// </summary>
        /// <param name="action"></param>
        /// <returns>Task containg the action.</returns>
        Task RunOnThreadAsync(Action action);
    }

    /// <summary>
    /// Disposing without a Commit is expected to end the transaction without applying its changes.
    /// </summary>
    public interface ITransaction : IDisposable
    {
        void Commit();
        void Rollback();

        string Name { get; }
    }

    // This is similar to a NamedLockDictionary, but it doesn't return you
    // a localLock object because it can marry it up with disspoal and you will
    // never need to use it direclty
    public interface IUniqueLockManager<in TKey>
    {
        /// <summary>
        /// The lock on the key is held until the returned object is disposed, so a using block
        /// should enclose the guarded work.
        /// </summary>
        IDisposable AquireLockFor(TKey key);
    }

    /// <summary>
    /// Returns whether every handle in the array was signaled.
    /// </summary>
    public interface IWaitHandleUtil
    {
        bool WaitAll(WaitHandle[] waitHandles);
    }

    #endregion Interfaces
}
