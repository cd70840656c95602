/*
 * Starts the agent in one of three ways, chosen by the command line: as a Windows service, as a
 * console host, or as a one-shot command. With no arguments it configures the container for
 * service use, installs a certificate check for registered ELMs and hands the resolved
 * AgentWindowsService to the service control manager. With "start" it does the same setup but
 * drives the service by hand until Escape is pressed. Any other arguments are logged with
 * password-like values hidden, the container is built without the WCF services installer, and CLAP
 * dispatches the verb to a static method of CommandLineArgsHandler. Each path must initialize DI
 * before anything calls DI.Resolve. The installer class starts the service right after it is
 * installed.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using CLAP;
using Castle.Facilities.TypedFactory;
using Castle.Windsor;
using Obrotro.AppLayering.Agent.Service.Interfaces;
using Obrotro.AppLayering.Agent.Service.Resources;
using Obrotro.AppLayering.Agent.Contract.Interfaces;
using System.Configuration.Install;
using System.Management;
using System.Text;
using System.ServiceProcess;
using System.ComponentModel;
using System.Globalization;
using ErrorMessageStrings = LorviRix.Resources.ErrorMessageStrings;
using LorviRix.Adapters.ioc;
using LorviRix.Adapters.ioc.Castle;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Handlers.Interfaces;
using LorviRix.ResourceManagement;
using LorviRix.ResourceManagement.Interfaces;
using LorviRix.Services.CertificateManagement;

#endregion

namespace Obrotro.AppLayering.Agent.Service
{
    /// <inheritdoc />
    /// <summary>
    ///     Installer class used to configure the service before installation
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",
        Justification = "BCL limitation")]
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        /// <summary>
        ///     Ctr
        /// </summary>
        public ProjectInstaller()
        {
            // Builds the installer components for the service, including the HyperVAgentService
            // installer used by the AfterInstall handler below.
            InitializeComponent();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            MessageId = "1",
            Justification = "Base class is a windows form where this control is configured")]
        private void HyperVAgentService_AfterInstall(object sender, InstallEventArgs e)
        {
            // Opens a controller for the service by the name the installer just registered, so the
            // agent runs right away instead of waiting for a reboot or a manual start.
            using (var sc = new ServiceController(this.HyperVAgentService.ServiceName))
            {
                sc.Start();
            }
        }
    }

    [SuppressMessage("Microsoft.ReSharper.DocumentationComments", "CommentTypo",
        Justification = "No Comment."),
     SuppressMessage("Microsoft.FxCop", "CA1060:RemoveEmptyNamespaces",
         Justification = "No Comment."),
     SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName",
         Justification = "No Comment.")]

    /// <inheritdoc />
    /// <summary>
    ///     The program.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            #region Logging Initialization

            // Logging is configured first, so every branch below, including failures in container
            // setup, can write to the log.
            log4net.Config.XmlConfigurator.Configure();

            #endregion

            // No arguments means the service control manager launched the process.
            if (args.Length == 0)
            {
                Log.InfoFormat("*** Obrotro.AppLayering.Agent.Service has started as a service! build {0} ***", LorviRix.Base.PelbenorAssemblyVersion.Get());
                // The container must be built before the certificate callback or the service are
                // resolved, since both go through DI.
                ConfigureWindsorForService();
                IgnoreCertificateErrorsOfElmsThatAsk();
                // ServiceBase.Run blocks until the service is stopped, so the return value is
                // reached only at shutdown.
                ServiceBase.Run(LorviRix.Adapters.ioc.DI.Resolve<AgentWindowsService>()); // prod mode
                return 0;
            }

            // The comparison is exact and case-sensitive, so "Start" falls through to the
            // command-line verb parser.
            if (args[0].Equals("start"))
            {
                Log.InfoFormat("*** Obrotro.AppLayering.Agent.Service has started as a console app! build {0} ***", LorviRix.Base.PelbenorAssemblyVersion.Get());
                ConfigureWindsorForService();
                IgnoreCertificateErrorsOfElmsThatAsk();

                System.Console.WriteLine("Hosting...Press <ESC> to quit.");
                // Resolved directly rather than through ServiceBase.Run, so ManualStart and
                // ManualStop stand in for the service control manager's start and stop calls.
                var service = DI.Resolve<AgentWindowsService>();
                service.ManualStart();
                // ReadKey blocks until a key arrives; after any key other than Escape the loop
                // pauses a second and waits again, so only Escape reaches ManualStop.
                while (System.Console.ReadKey().Key != System.ConsoleKey.Escape)
                    System.Threading.Thread.Sleep(1000); // run until you press escape
                service.ManualStop();
                return 0;
            }

            // Logging command line args
            Log.InfoFormat("*** Obrotro.AppLayering.Agent.Service called as an Executable! build {0} ***", LorviRix.Base.PelbenorAssemblyVersion.Get());
            // Arguments are logged one by one before parsing, so even a verb that fails to parse
            // leaves a trace of what was passed.
            foreach (string arg in args)
            {
                // The test is on the whole argument text, lowercased, so an argument such as
                // "/Password:abc" or "-pwd=x" is logged only as hidden, while its value still
                // reaches the parser unchanged.
                if (arg.ToLower().Contains("password") || arg.ToLower().Contains("pwd"))
                    Log.Info("CommandLine Arg: Password (Hidden)");
                else
                    Log.InfoFormat("CommandLine Arg: {0}", arg);
            }

            // Console verbs get their own container, which leaves out the WCF service
            // registrations used by the hosted service.
            ConfigureWindsorForConsole();

            var parser = new Parser<CommandLineArgsHandler>();
            // Parse and verb errors are printed in red through FormatError, so localized
            // application errors show their message rather than a stack trace.
            parser.Register.ErrorHandler(context =>
            {
                System.Console.ForegroundColor = System.ConsoleColor.Red;
                FormatError(System.Console.Out, context.Exception);
                System.Console.ResetColor();
            });

            // Any of "?", "h" or "help" prints the verb and parameter help generated from the Verb
            // and Parameter attributes.
            parser.Register.HelpHandler("?,h,help", System.Console.WriteLine);
            // RunStatic invokes the matching static verb on CommandLineArgsHandler, and its result
            // becomes the process exit code.
            return parser.RunStatic(args);
        }

        /// <summary>
        /// Writes an error for a user: an ApplicationErrorException is turned into its localized
        /// message, followed by a blank line and its details if there are any; any other exception
        /// is written through its ToString form, stack trace included.
        /// </summary>
        private static void FormatError(System.IO.TextWriter writer, System.Exception error)
        {
            var applicationError = error as ApplicationErrorException;
            if (applicationError != null)
            {
                // The localized text comes from the shared ErrorMessageStrings resources, so the
                // wording matches what the service reports elsewhere.
                LocalizedError le = applicationError.ToLocalizedError(new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager, null));
                writer.WriteLine(le.Message);
                if (!string.IsNullOrEmpty(le.Details))
                {
                    writer.WriteLine();
                    writer.WriteLine(le.Details);
                }
            }
            else
            {
                writer.WriteLine(error);
            }
        }

        /// <summary>
        /// Builds the container for the hosted service: it registers itself, runs every installer
        /// in this assembly, and adds the service class and a single WMI scope for the Hyper-V v2
        /// virtualization namespace.
        /// </summary>
        private static void ConfigureWindsorForService()
        {
            var windsorContainer = new WindsorContainer();

            // Registering the container as its own instance lets installed components depend on
            // IWindsorContainer.
            windsorContainer.Register(Castle.MicroKernel.Registration.Component
                .For<IWindsorContainer>()
                .Instance(windsorContainer));

            // Castle Windsor magic!
            windsorContainer.Install(
                Castle.Windsor.Installer.FromAssembly.This(new WindsorInstallerFactory()));

            // Register the management service
            windsorContainer.Register(Castle.MicroKernel.Registration.Component
                .For<Service.AgentWindowsService>()
                .ImplementedBy<Service.AgentWindowsService>());

            // The scope is a singleton, so every component that asks for ManagementScope shares
            // one connection object to root\virtualization\v2.
            windsorContainer.Register(Castle.MicroKernel.Registration.Component
                .For<ManagementScope>()
                .Instance(new ManagementScope(@"root\virtualization\v2"))
                .LifeStyle.Singleton);

            // From here on the static DI facade resolves from this container, which is why the
            // steps in Main after this call can use DI.Resolve.
            DI.Initialize(new WindsorContainerAdapter(windsorContainer));

            // Set after initialization because the handler helper can only be resolved once DI has
            // a container.
            DI.Resolve<IHandlerHelper>().LocalizeErrors = true;
        }

        /// <summary>
        /// Builds the container for one-shot command-line verbs: like the service setup, but with
        /// the typed factory facility, the certificate services installer, and no WCF services
        /// installer.
        /// </summary>
        private static void ConfigureWindsorForConsole()
        {
            var windsorContainer = new WindsorContainer();

            windsorContainer.Register(Castle.MicroKernel.Registration.Component
                .For<IWindsorContainer>()
                .Instance(windsorContainer));

            // Typed factories such as IPortServiceFactory and ICertStoreFactory, used by the
            // certificate verbs, need this facility so that their Create and Release calls work.
            windsorContainer.AddFacility<TypedFactoryFacility>();

            // Castle Windsor magic!
            windsorContainer.Install(
                Castle.Windsor.Installer.FromAssembly.This(new WindsorInstallerFactory(
                    t => t != typeof(Agent.Service.Installers.WcfServicesInstaller) )));

            windsorContainer.Install(new CertificateServicesInstaller());

            windsorContainer.Register(Castle.MicroKernel.Registration.Component
                .For<ManagementScope>()
                .Instance(new ManagementScope(@"root\virtualization\v2"))
                .LifeStyle.Singleton);

            DI.Initialize(new WindsorContainerAdapter(windsorContainer));
        }

        /// <summary>
        /// Replaces the process-wide TLS validation callback with one that accepts every server
        /// certificate, whatever its policy errors; it affects all later HTTPS calls made in this
        /// process.
        /// </summary>
        private static void IgnoreCertificateErrors()
        {
            ServicePointManager.ServerCertificateValidationCallback =
                delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
                {
                    return true;
                };
        }

        /// <summary>
        /// The service accepts a certificate with errors only from an ELM registered with
        /// ignoreCertErrors, at that ELM's address and port.
        /// </summary>
        private static void IgnoreCertificateErrorsOfElmsThatAsk()
        {
            // Installed process-wide, so it is consulted for every HTTPS connection the service
            // makes, not only those to ELMs.
            ServicePointManager.ServerCertificateValidationCallback =
                delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
                {
                    // Only HttpWebRequest senders carry a target URI; for any other sender the URI
                    // is null and only an error-free certificate can pass.
                    var uri = (sender as HttpWebRequest)?.RequestUri;
                    // A valid certificate passes at once; otherwise the registered ELMs are read
                    // on each such callback, and one must have IgnoreCertErrors set and match both
                    // the host and the port, so an ELM registered at host "elm1" port 443 does not
                    // cover "elm1" on 8443.
                    return errors == SslPolicyErrors.None || DI.Resolve<IAgentSettingsService>().GetRegisteredELMs()
                        .Any(e => e.Value.IgnoreCertErrors && e.Value.Address == uri?.Host && e.Value.Port == uri.Port);
                };
        }

        /// <summary>
        /// A static field initializer, so the logger exists before Main runs even though it is
        /// declared after the methods that use it.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Remain as nested class to IMO opinion.
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public class CommandLineArgsHandler
        {
            /// <summary>
            /// Each description constant below feeds a Parameter attribute, so its text is what the
            /// CLAP help handler prints for that argument.
            /// </summary>
            private const string PasswordDesc = "Password of the provided user";

            private const string ElmAddrDesc = "IP address or dns name of the Enterprise Layer Manager (DO NOT specify port in this argument)";

            private const string UsernameDesc = "Username on the Enterprise Layer manager";

            private const string ElmPortDesc = "Port on the Enterprise Layer Manager to connect to (recommend 443 or other SSL-enabled port)";

            private const string IgCertErrDesc = "Specify whether or not to ignore security certificate errors";

            private const string ErrorFileDesc = "Specify an error file to record any errors encountered";

            private const string CommentDesc = "Specify a comment to be recorded with the change on the Enterprise Layer Manager";

            /// <summary>
            /// Subject name for the self-signed root authority, used both to create it in the Root
            /// store and to find and remove it later.
            /// </summary>
            private const string RalreliaCa = "Ralrelia Agent Temporary Authority";

            /// <summary>
            /// Subject name for the SSL certificate in the machine's personal store, matched the
            /// same way when certificates are removed.
            /// </summary>
            private const string RalreliaCert = "RalreliaAgent";

            /// <summary>
            /// Password passed to both certificate generation calls.
            /// </summary>
            private const string CertPassword = "<certificate-password>";

            private const string SignedPortDesc = "Port to attach the security certificate";

            private const string DeleteOldCertDesc = "Specify whether or not to delete any existing certificates assigned";

            private const string ForceDesc = "Specify whether or not to force replacement of an existing certificate on a specified port";

            private const string DetachSignedPortDesc = "Port to detach the security certificate from";

            private const string GuidDesc = "A parsable guid string to assign credentials for (auto generated if not present)";

            private const string PwdDesc = "A password used for message-level communication credentials. (auto generated if not present)";

            private const string RemoveDesc = "Set true to delete the given credentials";

            [Verb(Aliases = "popup")]
            [SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke",
                Justification = "No pinvoke")]
            public static void MessageBox(
                [Parameter(Required = true)]string message,
                [Parameter(Required = false, Default = "")]string title,
                [Parameter(Required = false, Default = false)]bool isYesNo)

            {
                // Yes/No mode shows a question icon; otherwise a single OK button with a warning
                // icon.
                var result = System.Windows.Forms.MessageBox.Show(message, title, isYesNo ? System.Windows.Forms.MessageBoxButtons.YesNo : System.Windows.Forms.MessageBoxButtons.OK, isYesNo ? System.Windows.Forms.MessageBoxIcon.Question : System.Windows.Forms.MessageBoxIcon.Warning);
                // exit code 0 means yes, 1 means any other response
                System.Environment.Exit(result == System.Windows.Forms.DialogResult.Yes ? 0 : 1);
            }

            /// <summary>
            /// Lets a script write a line into the agent's log4net log and echoes it to the
            /// console.
            /// </summary>
            [Verb(Aliases = "log", Description = "Write a message into the Agent log.")]
            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
                    Justification = "Not static")]
            public static void SendMessageToLog(string message)
            {
                System.Console.WriteLine("SendMessageToLog: {0}", message);
                // The message is passed as an argument to "{0}" rather than as the format string,
                // so braces in the text cannot break formatting.
                Log.InfoFormat("{0}", message);
            }
            #region Register ELM

            /// <summary>
            /// Non-interactive registration: the password comes on the command line, and a failure
            /// is also written to errorFile so a silent installer can read why it failed.
            /// </summary>
            [Verb(Description = "Used by product installer to register this client with your Enterprise Layer Manager")]
            public static void RegisterWithElm(
                [Parameter(Required = true, Description = ElmAddrDesc)]string elmAddress,
                [Parameter(Required = true, Description = UsernameDesc)]string user,
                [Parameter(Required = true, Description = PasswordDesc)]string password,
                [Parameter(Required = true, Description = ErrorFileDesc)]string errorFile,
                [Parameter(Required = false, Default = 443, Description = ElmPortDesc)]int securePort,
                [Parameter(Required = false, Default = false, Description = IgCertErrDesc)]bool ignoreCertErrors,
                [Parameter(Required = false, Default = null, Description = CommentDesc)]string comment)
            {
                // The password is left out of this log line on purpose, consistent with the
                // masking of arguments in Main.
                Log.InfoFormat("RegisterWithElm called with elmAddress: {0}, user: {1}, errorFile: {2}", elmAddress, user, errorFile);
                System.Console.WriteLine(ResourceHelper.FormatString(ResourceHelper.GetString("MaConnectStatus_1"), elmAddress));

                // Everything that can fail sits inside the try, so any failure reaches the
                // error-file logic below.
                try
                {
                    // If passed ignore cert errors, then add permanent policy to .NET to just bypass cert chain requirements...
                    // Not parameterized at the HttpUtility/ContractManager level...
                    if (ignoreCertErrors)
                    {
                        // Must run before RegisterWithElm, because the callback only affects
                        // connections opened after it is set.
                        IgnoreCertificateErrors();
                    }

                    // The third argument is passed as true here and in Register; the rest carry
                    // the caller's values, including ignoreCertErrors, so the service can later
                    // let that ELM through IgnoreCertificateErrorsOfElmsThatAsk.
                    DI.Resolve<IElmRegistrationService>().RegisterWithElm(elmAddress, securePort, true,
                        user, password, ignoreCertErrors, comment);
                }
                catch (System.Exception ex)
                {
                    // The message is printed before the optional error file is written, so console
                    // output appears even if writing the file fails.
                    System.Console.WriteLine(ResourceHelper.GetString("MaRegisterError_1"), ex.Message);
                    if (!string.IsNullOrEmpty(errorFile))
                    {
                        // Need to do something extra here b/c we're running silent install... Didn't have a file
                        Log.InfoFormat("Creating error file {0}.", errorFile);
                        // StreamWriter creates or overwrites the file.
                        using (var sw = new System.IO.StreamWriter(errorFile))
                        {
                            FormatError(sw, ex);
                        }
                    }
                    // Rethrowing keeps the original stack and lets the parser's error handler
                    // print it as well, so the process still exits with a failure.
                    throw; // Let it fly after creating the error file
                }
            }

            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
                Justification = "We need to have a password generated and destroyed within this method."),
            SuppressMessage("Microsoft.Usage", "CA2202:Do not call Dispose more than one time on an object",
                Justification = "Linters have issues with this method.")]
            [Verb(Description = "Used to register this client with your Enterprise Layer Manager")]
            public static void Register(
                [Parameter(Required = true, Description = ElmAddrDesc)]string elmAddress,
                [Parameter(Required = true, Description = UsernameDesc)]string user,
                [Parameter(Required = false, Default = 443, Description = ElmPortDesc)]int securePort,
                [Parameter(Required = false, Default = false, Description = IgCertErrDesc)]bool ignoreCertErrors,
                [Parameter(Required = false, Default = null, Description = CommentDesc)]
                string comment)
            {
                Log.InfoFormat("Register called with elmAddress: {0}, user: {1}", elmAddress, user);

                // Prompt for password
                try
                {
                    // The password is read before anything else, so nothing reaches the ELM until
                    // the user has pressed Enter.
                    string password = RetrievePassword(user);

                    System.Console.WriteLine(ResourceHelper.FormatString(ResourceHelper.GetString("MaConnectStatus_1"), elmAddress));

                    // If passed ignore cert errors, then add permanent policy to .NET to just bypass cert chain requirements...
                    // Not parameterized at the HttpUtility/ContractManager level...
                    if (ignoreCertErrors)
                    {
                        IgnoreCertificateErrors();
                    }

                    // Same call as the silent variant; success is reported only after it returns
                    // without throwing.
                    DI.Resolve<IElmRegistrationService>().RegisterWithElm(elmAddress, securePort, true,
                        user, password, ignoreCertErrors, comment);

                    System.Console.WriteLine(ResourceHelper.GetString("MaRegisterSuccess"), elmAddress);
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ResourceHelper.GetString("MaRegisterError_1"), ex.Message);
                    // No error file here; the exception goes to the parser's error handler, which
                    // prints it in red.
                    throw; // Let it fly
                }
            }
            #endregion

            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
                Justification = "Not static"),
            Verb(Description = "Used to list all the Enterprise Layer Managers that the Agent has registered with")]
            public static void List()
            {
                // Materialized with ToList so the count and the loop work on the same snapshot of
                // the settings.
                var elms = DI.Resolve<IAgentSettingsService>().GetRegisteredELMs().ToList();
                System.Console.WriteLine(ResourceHelper.GetString("ListElmRegisteredElms"), elms.Count);
                elms.ForEach(e =>
                {
                    string status = e.Value.UpdateInfrastuctureFailed ? "Failing" : "Succeeded";
                    System.Console.WriteLine("{0} {1} {2}", e.Key,
                        e.Value.Address, status);
                });
            }

            /// <summary>
            /// Two modes: with no address, entries whose infrastructure update failed are only
            /// flagged for removal; with an address, the matching entry's credentials are removed
            /// at once.
            /// </summary>
            [Verb(Description = "Used to remove the registration of an Enterprise Layer Manager (by default all ELMs failing update infrastructure are removed)")]
            public static void Remove(
                [Parameter(Required = false, Description = ElmAddrDesc)]string elmAddress)
            {
                // Every registered ELM is checked, so an address registered more than once has
                // each of its entries removed.
                DI.Resolve<IAgentSettingsService>()
                    .GetRegisteredELMs()
                    .ForEach(e =>
                    {
                        IAgentElmInfo elmInfo = e.Value;

                        // Null or empty elmAddress means any state is being cleared
                        if (elmAddress.IsNullOrEmpty() &&
                            (elmInfo.UpdateInfrastuctureFailed))
                        {
                            // Only a flag is set on the entry; nothing here removes it, so the
                            // removal itself must happen wherever RemoveRegistration is read.
                            elmInfo.RemoveRegistration = true;
                            System.Console.WriteLine(ResourceHelper.GetString("ElmRegistrationMarkedForRemoval"), e.Value.Address);
                        }
                        else if (elmAddress == elmInfo.Address)
                        {
                            // Removal is by the entry's key, while the match above is by exact
                            // string equality of the address, so "ELM1" does not match "elm1".
                            DI.Resolve<IAgentSettingsService>().RemoveCredentials(e.Key);
                            System.Console.WriteLine(ResourceHelper.GetString("ElmRegistrationRemoved"), elmAddress, string.Empty);
                        }
                    });
            }
            
            #region Add/Del Cert
            /// <summary>
            /// Creates a root authority and an SSL certificate signed by it, and if a port is
            /// given, binds the SSL certificate to that port for HTTPS.
            /// </summary>
            [Verb(Description = "Used to generate a temporary certificate chain for the WCF services", Aliases = "addcert")]
            [SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke",
                Justification = "No pinvoke")]
            public static void GenSelfSignedCert(
            [Parameter(Required = false, Default = null, Description = SignedPortDesc)]int? port,
            [Parameter(Required = false, Default = true, Description = DeleteOldCertDesc)]bool deleteOldCert,
            [Parameter(Required = false, Default = false, Description = ForceDesc)]bool force,
            [Parameter(Required = false, Default = "", Description = ErrorFileDesc)]string errorFile
                )
            {
                // The factory is resolved outside the try so the finally block can always release
                // it, even when Create throws.
                IPortServiceFactory portFactory = DI.Resolve<IPortServiceFactory>();

                IPortService portService = null;

                try
                {
                    Log.InfoFormat("AddCert called with port: '{0}', deleteOldCert: '{1}', force: '{2}', errorFile: '{3}'", 
                        port.HasValue ? port.Value.ToString(CultureInfo.InvariantCulture) : "null", deleteOldCert, force, errorFile);

                    // Created inside the try, so a failure here still reaches the error-file logic
                    // and the finally cleanup.
                    portService = portFactory.Create();

                    // Check port first to see if the request can be noop'ed.
                    if (!force && port.HasValue && portService.PortHasCert(port.Value))
                    {
                        return;
                    }

                    // On by default, so repeated runs do not pile up old certificates with the
                    // same subject names in the machine stores.
                    if (deleteOldCert)
                    {
                        ICertStoreFactory certStoreFactory = DI.Resolve<ICertStoreFactory>();

                        // Cleanup prior certs
                        using (var clientCertStore = new CertStoreHolder(certStoreFactory,
                            StoreLocation.LocalMachine, StoreName.My, true))
                        {
                            // The personal store is cleaned as well as the Root store below, since
                            // both certificates are issued again under the same names.
                            clientCertStore.Store.RemoveCerts(RalreliaCert);
                        }
                        using (var authCertStore = new CertStoreHolder(certStoreFactory,
                            StoreLocation.LocalMachine, System.Security.Cryptography.X509Certificates.StoreName.Root, true))
                        {
                            authCertStore.Store.RemoveCerts(RalreliaCa);
                        }
                    }

                    // Setup new certs
                    ICertificateService certService = DI.Resolve<ICertificateService>();
                    // The authority is created first because the SSL certificate below is
                    // generated from it.
                    X509Certificate2 ca = certService.GenerateCACertificate(RalreliaCa, CertPassword, StoreLocation.LocalMachine,
                        StoreName.Root);
                    // The SSL certificate is stored in the personal store under LocalMachine,
                    // where it can be bound to a port.
                    X509Certificate2 ssl = certService.GenerateSSLCertificate(RalreliaCert, ca, CertPassword, StoreLocation.LocalMachine,
                        StoreName.My);

                    // Attach new certs to port
                    if (!port.HasValue)
                        // generate-only is a valid mode.
                        return;

                    // The assembly's Guid attribute is used as the application id for the port
                    // binding, so every binding this tool makes is tagged with the same id;
                    // indexing [0] requires the assembly to carry that attribute.
                    var guid = (GuidAttribute)System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Assembly.GetCustomAttributes(typeof(GuidAttribute), true)[0];
                    portService.EnablePortForHttps(port.Value, ssl, guid.Value);
                }
                catch (System.Exception ex)
                {
                    // The console message is a general one, while the log keeps the full
                    // exception.
                    System.Console.WriteLine(ResourceHelper.GetString("AddCertError"));
                    // Log error
                    Log.Error("Exception occured while attempting to add the certificate.", ex);
                    if (!string.IsNullOrEmpty(errorFile))
                    {
                        // Need to do something extra here b/c we're running silent install... Didn't have a file
                        Log.InfoFormat("Creating error file {0}.", errorFile);
                        using (var sw = new System.IO.StreamWriter(errorFile))
                        {
                            FormatError(sw, ex);
                        }
                    }
                    // Rethrown after the error file is written; the finally block below still runs
                    // first.
                    throw; // Let it fly after creating the error file
                }
                finally
                {
                    // portService stays null if Create threw, so only a created instance is handed
                    // back to the factory.
                    if (portService != null)
                    {
                        portFactory.Release(portService);
                    }
                    // The typed factory came from DI.Resolve, so it is released through DI as
                    // well.
                    DI.Release(portFactory);
                }
            }

            /// <summary>
            /// Undoes GenSelfSignedCert: optionally unbinds a port, then removes both certificates
            /// by name from the machine stores.
            /// </summary>
            [Verb(Description = "Used to delete temporary certificates for the WCF services", Aliases = "delcert")]
            [SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke",
                Justification = "No pinvoke")]
            public static void CleanupSelfSignedCerts(
            [Parameter(Required = false, Default = null, Description = DetachSignedPortDesc)]int? port,
            [Parameter(Required = false, Default = "", Description = ErrorFileDesc)]string errorFile
                )
            {
                try
                {
                    Log.InfoFormat("DelCert called with port: '{0}', errorFile: '{1}'", port.HasValue ? port.Value.ToString(CultureInfo.InvariantCulture) : "null", errorFile);
                // The port is unbound before the certificates are deleted, so the binding never
                // points at a certificate that has already been removed.
                if (port.HasValue)
                {
                    // If the port was passed in, detach it from the port prior to deleting certs
                    IPortServiceFactory portFactory = DI.Resolve<IPortServiceFactory>();

                    IPortService portService = portFactory.Create();
                    // The inner try makes sure the port service and factory are released even if
                    // unbinding fails; that failure then reaches the outer handler.
                    try
                    {
                        portService.DisablePortForHttps(port.Value);
                    }
                    finally
                    {
                        portFactory.Release(portService);
                        DI.Release(portFactory);
                    }
                }

                // Removal runs whether or not a port was given, so "delcert" with no arguments
                // still clears both certificates.
                ICertStoreFactory certStoreFactory = DI.Resolve<ICertStoreFactory>();

                    // Cleanup all certs
                    using (var clientCertStore = new CertStoreHolder(certStoreFactory,
                        StoreLocation.LocalMachine, StoreName.My, true))
                    {
                        clientCertStore.Store.RemoveCerts(RalreliaCert);
                    }
                    using (var authCertStore = new CertStoreHolder(certStoreFactory,
                        StoreLocation.LocalMachine, StoreName.Root, true))
                    {
                        authCertStore.Store.RemoveCerts(RalreliaCa);
                    }
                }
                catch (System.Exception ex)
                {
                    // Same reporting pattern as the certificate creation verb: console message,
                    // full exception in the log, optional error file, then rethrow.
                    System.Console.WriteLine(ResourceHelper.GetString("DelCertError"));
                    // Log error
                    Log.Error("Exception occured while attempting to delete the certificate.", ex);
                    if (!string.IsNullOrEmpty(errorFile))
                    {
                        // Need to do something extra here b/c we're running silent install... Didn't have a file
                        Log.InfoFormat("Creating error file {0}.", errorFile);
                        using (var sw = new System.IO.StreamWriter(errorFile))
                        {
                            FormatError(sw, ex);
                        }
                    }
                    throw; // Let it fly after creating the error file
                }
            }
            #endregion

            /// <summary>
            /// Reads a line from the keyboard without echoing it; each character is shown as an
            /// asterisk, and Enter ends the input.
            /// </summary>
            private static string RetrievePassword(string user)
            {
                System.Console.Write(ResourceHelper.GetString("MaPasswordPrompt"), user);

                // Build the password string by reading one char at a time.
                StringBuilder sb = new StringBuilder();
                while (true)
                {
                    // The true argument hides the typed character; only the asterisk written below
                    // is visible.
                    System.ConsoleKeyInfo key = System.Console.ReadKey(true);
                    // Enter is tested before anything else, so it is never added to the password.
                    if (key.Key == System.ConsoleKey.Enter)
                        break;
                    if (key.Key == System.ConsoleKey.Backspace)
                    {
                        // Backspace on an empty buffer does nothing, so the prompt text cannot be
                        // erased.
                        if (sb.Length > 0)
                        {
                            sb.Remove(sb.Length - 1, 1);
                            // Rewrite the console output since we just removed the last character
                            // \b is not consistent when used alone.
                            System.Console.Write("\b \b");
                        }
                    }
                    else
                    {
                        // Keys with no character, such as arrows or function keys, report a
                        // KeyChar of zero and are skipped, so they add nothing to the password.
                        if (key.KeyChar == 0)
                            continue;

                        sb.Append(key.KeyChar);
                        System.Console.Write("*");
                    }
                }
                System.Console.WriteLine();

                return sb.ToString();
            }

            /// <summary>
            /// Creates or updates a set of credentials, or deletes one, by Guid, without needing an
            /// ELM address.
            /// </summary>
            [Verb(Description = "Used to generate/remove a set of credentials (Guid/Password) without requiring an address.", Aliases = "creds")]
            public static void CredentialsHelper(
                [Parameter(Required = false, Description = GuidDesc)] string guid,
                [Parameter(Required = false, Description = PwdDesc)] string pwd,
                [Parameter(Required = false, Description = RemoveDesc)] bool remove = false)
            {
                // An empty or missing guid becomes Guid.Empty, leaving the choice of id to
                // CreateUpdateCredentials; a string that is not a Guid makes Parse throw before
                // anything is logged.
                Guid gUid = System.String.IsNullOrEmpty(guid) ? System.Guid.Empty : System.Guid.Parse(guid);
                // The password is logged only as "(none)" or "(Hidden)", never as its value.
                Log.InfoFormat("CredentialsHelper called with guid: {0}, pwd: {1}, remove: {2}", gUid, System.String.IsNullOrEmpty(pwd) ? "(none)" : "(Hidden)", remove);

                if (remove)
                {
                    // The messages use the raw guid argument, so they show an empty value when the
                    // id was left out.
                    System.Console.WriteLine(ResourceHelper.FormatString(ResourceHelper.GetString("CredentialsHelperRemoveBegin"), guid));
                    DI.Resolve<IElmRegistrationService>().DeleteCredentials(gUid);
                    System.Console.WriteLine(ResourceHelper.GetString("CredentialsHelperRemoveSuccess"), guid);
                }
                else
                {
                    // Unlike the log line, this console message is given the pwd value along with
                    // the guid.
                    System.Console.WriteLine(ResourceHelper.FormatString(ResourceHelper.GetString("CredentialsHelperCreateBegin"), guid, pwd ));
                    // An empty pwd is passed on unchanged, leaving any generation of a password to
                    // the registration service.
                    DI.Resolve<IElmRegistrationService>().CreateUpdateCredentials(gUid, pwd);
                    System.Console.WriteLine(ResourceHelper.GetString("CredentialsHelperCreateSuccess"), guid);
                }
            }
        }
    }
}
