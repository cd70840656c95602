/*
 * Empty serializable base for remoting query types.
 */
using System;

namespace LorviRix.Comm.Remoting
{
    [Serializable]
    public abstract class RemotingQuery
    {
        protected RemotingQuery()
        {
        }
    }
}
