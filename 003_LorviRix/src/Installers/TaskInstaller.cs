/*
 * Registers threading services in Windsor. It first adds the duck-typing and typed-factory
 * facilities when missing, because the AsDuck and AsFactory registrations need them.
 */
using System.Threading;
using System.Threading.Tasks;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using LorviRix.Adapters.ioc.Castle.Extensions;
using LorviRix.Base.Interfaces;
using LorviRix.Interfaces;
using LorviRix.Services;

namespace LorviRix.Installers
{
    public class TaskInstaller : IWindsorInstaller  
    {
        public const string DefaultSchedulerFactory = "DefaultTaskScheduler";
        public const string CurrentSchedulerFactory = "CurrentFactory";

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Kernel.AddMissingFacility<Adapters.ioc.Castle.Facilities.DuckTyping.DuckTypeFacility>();
            container.Kernel.AddMissingFacility<TypedFactoryFacility>();

            // Two ITaskFactory components wrap a TaskFactory and are picked by name.
            // CurrentFactory has no scheduler set, so it uses whichever scheduler is current when
            // it starts a task. DefaultTaskScheduler is bound to TaskScheduler.Default. ITaskUtil,
            // IThreadPool and IWaitHandleUtil are tied to Task, ThreadPool and WaitHandle through
            // StaticallyImplementedBy. Cancellation sources, timers, periodic actions and events
            // are transient, so each resolve gets a fresh instance, and every AutoResetEvent
            // starts unsignaled.
            container.Register(
                Component.For<CancellationTokenSource>().LifestyleTransient(),
                Component.For<ITaskFactory>().AsDuck(new TaskFactory()).Named(CurrentSchedulerFactory),
                Component.For<ITaskFactory>().AsDuck(new TaskFactory(TaskScheduler.Default)).Named(DefaultSchedulerFactory),
                Component.For<ITaskUtil>().StaticallyImplementedBy(typeof (Task)),
                Component.For<IThreadPool>().StaticallyImplementedBy(typeof (System.Threading.ThreadPool)),
                Component.For<ITimerFactory>().AsFactory(),
                Component.For<Timer>().LifestyleTransient(),
                Component.For<IPeriodicActionFactory>().AsFactory(),
                Component.For<IPeriodicAction>().ImplementedBy<PeriodicAction>().LifestyleTransient(),
                Component.For<ManualResetEventSlim>().LifestyleTransient(),
                Component.For<AutoResetEvent>().LifestyleTransient().DependsOn(Dependency.OnValue<bool>(false)),
                Component.For<IWaitHandleUtil>().StaticallyImplementedBy(typeof(System.Threading.WaitHandle))
            );
        }
    }
}
