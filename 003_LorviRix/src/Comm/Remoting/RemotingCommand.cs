using System;

namespace LorviRix.Comm.Remoting
{
  ///<summary>
  /// RemotingCommand is a serializable message passed via remoting from a client of remoting to a server.
  ///</summary>
  [Serializable]
  public abstract class RemotingCommand
  {
  }
}
