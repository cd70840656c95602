using Castle.MicroKernel.Registration;

namespace LorviRix.Adapters.ioc.Castle.Registration
{
    /// <summary>
    /// Receives the component registration for T so it can be configured.
    /// </summary>
    public interface IRegistrationAware
    {
        void Configure<T>(ComponentRegistration<T> registration) where T : class;
    }
}
