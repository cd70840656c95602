/*
 * Adds a UseAppSettingContributor to component model building unless one of that type is already
 * present, so repeated installs never register it twice.
 */
using System.Linq;
using Castle.MicroKernel.Facilities;
using LorviRix.Adapters.ioc.Castle.Contributors;

namespace LorviRix.Adapters.ioc.Castle.Facilities
{
    public class UseAppSettingFacility : AbstractFacility
    {
        protected override void Init()
        {
            if (!Kernel.ComponentModelBuilder.Contributors.OfType<UseAppSettingContributor>().Any())
                Kernel.ComponentModelBuilder.AddContributor(new UseAppSettingContributor());
        }
    }
}
