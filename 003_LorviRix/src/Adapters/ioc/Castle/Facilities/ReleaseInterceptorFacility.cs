/*
 * Subscribes a static handler to the kernel's component registration event and fills a static
 * Ignore list with this facility's type and ReleaseInterceptor. Because Ignore is static, every
 * facility instance shares it and each Init replaces it.
 */
using System;
using System.Collections.Generic;
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using LorviRix.Adapters.ioc.Castle.Interceptors;

namespace LorviRix.Adapters.ioc.Castle.Facilities
{
    internal class ReleaseInterceptorFacility : AbstractFacility
    {   
        private static IList<Type> Ignore { get; set; }

        protected override void Init()
        {
            Kernel.ComponentRegistered += KernelComponentRegistered;

            Ignore = new List<Type>
            {
                typeof (ReleaseInterceptorFacility),
                typeof (ReleaseInterceptor)
            };
        }

        private static void KernelComponentRegistered(string key, IHandler handler)
        {
        }
    }
}
