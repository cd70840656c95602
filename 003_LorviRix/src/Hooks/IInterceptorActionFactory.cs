/*
 * Creates interceptor actions per type; also marks the whole assembly CLS-compliant.
 */
using System;
using LorviRix.Lifecycle;

[assembly: CLSCompliant(true)]
namespace LorviRix.Hooks
{
    public interface IInterceptorActionFactory : IRelease
    {
        IInterceptorAction Create(Type type);
    }
}
