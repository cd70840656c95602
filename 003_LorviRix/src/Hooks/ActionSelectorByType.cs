/*
 * Typed-factory selector for IInterceptorAction. The factory returns a no-op NullInterceptorAction
 * when no component has the requested name; otherwise it resolves that name with the call's
 * arguments.
 */
using System;
using System.Reflection;
using Castle.MicroKernel;
using LorviRix.Adapters.ioc.Castle.Selectors;

namespace LorviRix.Hooks
{
    // ReSharper disable once UnusedMember.Global
    public class ActionSelectorByType : SelectorByType<IInterceptorAction>
    {
        protected override Func<IKernelInternal, IReleasePolicy, object> BuildFactoryComponent(MethodInfo method, string componentName, Type componentType, Arguments additionalArguments)
        {
            return (k, r) =>
            {
                // Checked on every factory call, so a component registered after the factory was
                // built is found.
                if (!k.HasComponent(componentName))
                {
                    return new NullInterceptorAction();
                }

                return k.Resolve(componentName, componentType, additionalArguments);
            };
        }
    }
}
