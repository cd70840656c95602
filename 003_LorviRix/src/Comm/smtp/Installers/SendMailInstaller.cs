using System.Reflection;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using log4net;

namespace LorviRix.Comm.smtp.Installers
{
  /// <summary>
  ///  Implements the Castle IWindsorInstaller interface to register the send mail service and its factory.
  /// </summary>
  public class SendMailInstaller : IWindsorInstaller
  {
    private static readonly log4net.ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Installs the specified container.
    /// </summary>
    /// <param name="container">The container.</param>
    /// <param name="store">The store.</param>
    public void Install(IWindsorContainer container, IConfigurationStore store)
    {
      Log.Info("Installing SendMailInstaller");
      // SendMail is transient, so each resolve builds a new instance with its own server settings.
      // Windsor implements ISendMailFactory itself as a typed factory.
      container.Register(Component.For<Interfaces.ISendMail>().ImplementedBy<SendMail>().LifeStyle.Transient,
        Component.For(typeof(Interfaces.ISendMailFactory)).AsFactory());
    }
  }
}
