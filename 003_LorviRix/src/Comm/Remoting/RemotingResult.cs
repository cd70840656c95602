/*
 * Serializable base for remoting replies, carrying a Success flag.
 */
using System;

namespace LorviRix.Comm.Remoting
{
    [Serializable]
    public abstract class RemotingResult
    {
        protected RemotingResult()
        {
        }

        public bool Success { get; set; }
    }
}
