/*
 * Registration extension that enables result translation by adding the descriptor, which scans the
 * service methods when the component model is built.
 */
using Castle.MicroKernel.Registration;
using System.Diagnostics.CodeAnalysis;

namespace LorviRix.Adapters.ioc.Castle.Facilities.ResultTranslation
{
    [ExcludeFromCodeCoverage]
    public static class ResultTranslationExtensions
    {
        public static ComponentRegistration<T> WithResultTranslation<T>(this ComponentRegistration<T> registration) where T : class
        {
            return registration.AddDescriptor(new ResultTranslationDescriptor());
        }
    }
}
