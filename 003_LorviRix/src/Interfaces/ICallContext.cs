using System;

namespace LorviRix.Interfaces
{
    /// <summary>
    /// http://stackoverflow.com/questions/22022015/threadlocal-is-not-suitable-for-async-code-but-calllogicalcontext-is
    /// </summary>
    public interface ICallContext
    {
        /// <summary>
        /// Use this method to get local call context items
        /// </summary>
        /// <param name="name">The name of the item</param>
        /// <returns>An object that you previously set, possibly within another thread.  
        /// Might be null</returns>
        object LogicalGetData(string name);

        /// <summary>
        /// Use this method to set local call context items
        /// </summary>
        /// <param name="name">Name of the item to store</param>
        /// <param name="data">The object to store, using a name for later retrieval
        ///     The passed-in object MUST respond to the .NET [Serializable] attribute.
        ///     This is a limitation of the .NET Remoting infrastructure, which is used
        ///     behind the scenes.
        ///     http://msdn.microsoft.com/en-us/library/system.runtime.remoting.messaging.callcontext.logicalsetdata(v=VS.71).aspx
        ///     </param>
        void LogicalSetData(string name, Object data);

        /// <summary>
        /// Removes the named item so that it no longer flows on to later calls.
        /// </summary>
        void FreeNamedDataSlot(string name);
    }
}
