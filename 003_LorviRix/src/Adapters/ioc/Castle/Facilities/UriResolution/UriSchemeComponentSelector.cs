/*
 * Typed factory selector that picks an implementation by URI scheme. When a factory call passes a
 * Uri, it chooses the first handler for the method's return type whose implementation carries a
 * UriSchemeAttribute matching that scheme.
 */
using System;
using System.Linq;
using System.Reflection;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.Core;

namespace LorviRix.Adapters.ioc.Castle.Facilities.UriResolution
{
    public class UriSchemeComponentSelector : DefaultTypedFactoryComponentSelector
    {
        private readonly IKernel _kernel;

        public UriSchemeComponentSelector(IKernel kernel)
        {
            _kernel = kernel;
        }

        protected override string GetComponentName(System.Reflection.MethodInfo method, object[] arguments)
        {
            // Only the first Uri among the arguments is considered.
            var uri = arguments
                .OfType<Uri>()
                .FirstOrDefault();

            if (uri == null)
            {
                // Without a Uri argument, the default typed factory naming applies.
                return base.GetComponentName(method, arguments);
            }

            // Handlers whose model has no implementation type are skipped. The scheme comparison
            // ignores case, so "HTTPS" matches an attribute declaring "https". If no handler
            // matches, the returned name is null.
            return _kernel.GetHandlers(method.ReturnType)
                .Where(h => h.ComponentModel.Implementation != null)
                .SelectMany(
                    h => h.ComponentModel.Implementation.GetCustomAttributes<UriSchemeAttribute>(),
                    (h, a) => new { h, a })
                .Where(a => a.a.Scheme.Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
                .Select(a => a.h.ComponentModel.ComponentName.Name)
                .FirstOrDefault();
        }
    }
}
