using LorviRix.Adapters.ioc;
using LorviRix.Base.Interfaces;

namespace LorviRix.Base
{
    /// <summary>
    /// A Static Factory that allows injection of an IGlobalStorage and from there provides static wrappers to the underlying IGlobalStorage operations.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Process-wide state that stays unset until Initialize runs.
        /// </summary>
        private static IGlobalStorage _globalStorage;

        /// <summary>
        /// Initializes the Static Factory with an IGlobalStorage.
        /// </summary>
        public static void Initialize(IGlobalStorage globalStorage)
        {
            // A later call replaces the storage. Passing null puts the factory back in the
            // uninitialized state.
            _globalStorage = globalStorage;
        }

        /// <summary>
        /// Removes an object from the global storage
        /// </summary>
        public static void Remove(string key)
        {
            // A statement lambda returns nothing, so it binds to the Action overload of
            // CheckGlobalStorageForNull.
            CheckGlobalStorageForNull(() => { _globalStorage.Remove(key); });
        }

        /// <summary>
        /// Gets an object from the global storage.
        /// \ Low Level Method, will not check for null and will throw a Runtime Exception if the key is not found.
        /// </summary>
        public static T Get<T>(string key)
        {
            return CheckGlobalStorageForNull(() => _globalStorage.Get<T>(key));
        }

        /// <summary>
        /// Sets an object to the Global Storage.
        /// </summary>
        /// <param name="key">The unique key for the object in the storage.</param>
        /// <param name="value">The value of the object to store.</param>
        public static void Set<T>(string key, T value)
        {
            // Defaults persist to true.
            Set(key, value, true);
        }

        /// <summary>
        /// Sets an object to the Global Storage.
        /// </summary>
        /// <param name="key">The unique key for the object in the storage.</param>
        /// <param name="value">The value of the object to store.</param>
        /// <param name="persist">If the storage should be preserved in IRepository</param>
        public static void Set<T>(string key, T value, bool persist)
        {
            CheckGlobalStorageForNull(() => { _globalStorage.Set<T>(key, value, persist); });
        }

        private static T CheckGlobalStorageForNull<T>(System.Func<T> func)
        {
            // The check runs on every call rather than once at Initialize. Any use before
            // Initialize, or after Initialize(null), throws NotInitializedException.
            if (_globalStorage == null)
            {
                throw new NotInitializedException("The Global Static Factory has not been configured with an IGlobalStorage.  Before using the Global Static Factory, use the static Initialize method to pass in a configured IGlobalStorage.");
            }

            return func();
        }

        /// <summary>
        /// Needed alongside the Func&lt;T&gt; overload because void storage calls cannot be
        /// expressed as Func&lt;T&gt;.
        /// </summary>
        private static void CheckGlobalStorageForNull(System.Action action)
        {
            if (_globalStorage == null)
            {
                throw new NotInitializedException("The Global Static Factory has not been configured with an IGlobalStorage.  Before using the Global Static Factory, use the static Initialize method to pass in a configured IGlobalStorage.");
            }

            action();
        }
    }
}
