/*
 * Facility that registers the result translation interceptor with dynamic parameters. These supply
 * the translator map of the component being intercepted on each resolution.
 */
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace LorviRix.Adapters.ioc.Castle.Facilities.ResultTranslation
{
    [ExcludeFromCodeCoverage]
    public class ResultTranslationFacility : AbstractFacility
    {
        protected override void Init()
        {
            Kernel.Register(
                Component.For<ResultTranslationInterceptor>()
                    .LifestyleTransient()
                    .DynamicParameters((k, c, a) =>
                    {
                        // Walks the creation context to the last handler whose model carries the
                        // descriptor and reads the descriptor that its build step stored.
                        var descriptor = (ResultTranslationDescriptor)c
                            .SelectScopeRoot(x => x.Last(h => h.ComponentModel.ExtendedProperties.Contains(typeof(ResultTranslationDescriptor))))
                            .Handler
                            .ComponentModel
                            .ExtendedProperties[typeof(ResultTranslationDescriptor)];

                        // The kernel's Resolve serves as the resolver, so translators are looked
                        // up by component name and type with the attribute as argument.
                        a.AddTyped(descriptor.GetTranslatorMap(k.Resolve));

                        // Null means these parameters leave nothing to release.
                        return null;
                    }));
        }
    }
}
