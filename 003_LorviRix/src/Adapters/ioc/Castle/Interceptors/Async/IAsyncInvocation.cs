using System;
using System.Reflection;
using System.Threading.Tasks;

namespace LorviRix.Adapters.ioc.Castle.Interceptors.Async
{
    /// <summary>
    /// Invocation shape for interceptors. Proceed returns a task and IsAsyncMethod reports whether
    /// the target method is asynchronous.
    /// </summary>
    public interface IAsyncInvocation
    {
        object[] Arguments { get; }
        Type[] GenericArguments { get; }
        object InvocationTarget { get; }
        MethodInfo Method { get; }
        MethodInfo MethodInvocationTarget { get; }
        object Proxy { get; }
        Type TargetType { get; }
        bool IsAsyncMethod { get; }
        object GetArgumentValue(int index);
        MethodInfo GetConcreteMethod();
        MethodInfo GetConcreteMethodInvocationTarget();
        Task<object> Proceed();
        void SetArgumentValue(int index, object value);
    }
}
