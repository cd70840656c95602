using Castle.Core;
using Castle.Core.Internal;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.Handlers;
using Castle.MicroKernel.ModelBuilder;
using Castle.MicroKernel.ModelBuilder.Descriptors;
using Castle.MicroKernel.Registration;
using System.Diagnostics.CodeAnalysis;

namespace LorviRix.Adapters.ioc.Castle.Descriptors
{
    /// <summary>
    /// Copies arguments passed when the bound scope root was resolved into each resolution of this
    /// component.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class WithBoundInlineArgsDescriptor : DynamicParametersDescriptor, IComponentModelDescriptor
    {
        private readonly WithBoundInlineArgsDescriptor.BoundContextArgCopier _argCopier;

        public WithBoundInlineArgsDescriptor()
            : this(new BoundContextArgCopier())
        {
        }

        private WithBoundInlineArgsDescriptor(WithBoundInlineArgsDescriptor.BoundContextArgCopier argCopier)
            : base(argCopier.Resolve)
        {
            this._argCopier = argCopier;
        }

        void IComponentModelDescriptor.ConfigureComponentModel(IKernel kernel, ComponentModel model)
        {
            // Registration fails at once for any lifestyle other than Bound, because the copier
            // needs a scope root.
            if (model.LifestyleType != LifestyleType.Bound)
                throw new ComponentRegistrationException(string.Format(
                    "Cannot use WithBoundInlineArgs on component `{0}` because it has lifestyle {1}. WithBoundInlineArgs is only valid on components with the {2} lifestyle",
                    model.Name, model.LifestyleType, LifestyleType.Bound));
            // The selector must be set before the base configuration runs, since Resolve reads it
            // for every resolution.
            this._argCopier.ScopeSelector = (System.Func<IHandler[], IHandler>)
                model.ExtendedProperties[Constants.ScopeRootSelector];
            base.ConfigureComponentModel(kernel, model);
        }

        [ExcludeFromCodeCoverage]
        private class BoundContextArgCopier
        {
            public System.Func<IHandler[], IHandler> ScopeSelector { get; set; }

            /// <summary>
            /// Keys from the root's arguments overwrite any with the same name. Nothing is copied
            /// when no root is found, when the root is this context itself, or when it has no extra
            /// arguments. Returning null means no release callback is needed.
            /// </summary>
            public ComponentReleasingDelegate Resolve(IKernel kernel, CreationContext context,
                Arguments arguments)
            {
                var scopeRoot = context.SelectScopeRoot(this.ScopeSelector);
                var bindingContext = scopeRoot?.Context;
                if (bindingContext != context && bindingContext?.HasAdditionalArguments == true)
                {
                    foreach (var argument in bindingContext.AdditionalArguments)
                        arguments[argument.Key] = argument.Value;
                }

                return null;
            }
        }
    }
}
