/*
 * Facility that wires duck typing into the kernel. It registers a lazy loader for LazyDuck-named
 * components and the two interceptors that every duck proxy uses.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Facilities;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers;

namespace LorviRix.Adapters.ioc.Castle.Facilities.DuckTyping
{
	public class DuckTypeFacility : AbstractFacility
	{
		public const string LazyDuckComponentKeyPrefix = "LazyDuck.";
		/// <summary>
		/// Matches the theDuck constructor parameter of DuckProxyBase and DuckWrapperInterceptor,
		/// which is how the wrapped object reaches them by name.
		/// </summary>
		public const string DuckInstanceKey = "theDuck";
		public const string DuckToRegisterKey = "registerThisDuck";

		protected override void Init()
		{
			Kernel.Register(
				Component.For<ILazyComponentLoader>().ImplementedBy<LazyDuckComponentLoader>(),
				Component.For<DuckWrapperInterceptor>().LifestyleTransient().DependsOn(Dependency.OnValue<IKernel>(Kernel)),
				Component.For<ResultAsDuckInterceptor>().LifestyleSingleton().DependsOn(Dependency.OnValue<IKernel>(Kernel)));
		}
	}
}
