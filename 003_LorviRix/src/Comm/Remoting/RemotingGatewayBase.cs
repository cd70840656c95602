/*
 * Base for remoting gateways; deriving from MarshalByRefObject lets a gateway be marshalled by
 * reference.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting;
using log4net;

namespace LorviRix.Comm.Remoting
{
  ///<summary>
  /// Base server remoting class
  ///</summary>
  public abstract class RemotingGatewayBase : MarshalByRefObject
  {
    /// <summary>
    /// The logger is named after this base type for every derived gateway.
    /// </summary>
    protected static readonly ILog Log =
      LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
  }
}
