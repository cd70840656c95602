/*
 * Startable service that loads hooks into the Windsor container when Start runs. It reads the
 * "hookConfig" section and registers the IInterceptorActionFactory typed factory with
 * ActionSelectorByType as its selector. Then, for each configured assembly, it loads the file,
 * runs the listed Windsor installers, and registers the listed actions and hooks as
 * IInterceptorAction and IHook components. Load and instantiation failures are logged as warnings
 * rather than ending startup. Stop does nothing.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Castle.Core;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;

namespace LorviRix.Hooks
{
    public class HookStartupService : IHookStartupService, IStartable
    {
        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IWindsorContainer _windsorContainer;

        public HookStartupService(IWindsorContainer windsorContainer)
        {
            _windsorContainer = windsorContainer;
        }

        public void Start()
        {
            LoadHooks();
        }

        public void Stop()
        {
        }

        private void LoadHooks()
        {
            // The as cast gives null both when the section isn't declared and when it is handled
            // by another type. Either way nothing is registered.
            var hookConfigurationSection = ConfigurationManager.GetSection(HookConfigurationSection.SectionName) as HookConfigurationSection;
            if (hookConfigurationSection == null)
            {
                Log.Info("HookConfigurationSection does not exist....No Hooks will be loaded.");
                return;
            }
            // An empty list is only logged. The factory below is still registered.
            if (hookConfigurationSection.Assemblies.Count == 0)
            {
                Log.Info("No Hook Assemblies defined.  No Hooks will be loaded.");
            }

            // The factory is registered before any assembly is read. Through ActionSelectorByType,
            // asking it for an unregistered action yields a NullInterceptorAction.
            _windsorContainer.Register(
                Component.For<ActionSelectorByType>(),
                Component.For<IInterceptorActionFactory>().AsFactory(c => c.SelectedWith<ActionSelectorByType>()).LifeStyle.Transient
                );
            
            Log.InfoFormat("Loading {0} Assemblies", hookConfigurationSection.Assemblies.Count);

            foreach (var hookAssembly in hookConfigurationSection.Assemblies)
            {
                Assembly assembly = null;

                try
                {
                    Log.InfoFormat("Attempting to Load Hook Assembly from '{0}'", hookAssembly.Location);
                    // LoadFrom throws on a missing or bad file rather than returning null. The
                    // loop then goes on with assembly still null, so only items that give their
                    // own location can still load.
                    assembly = Assembly.LoadFrom(hookAssembly.Location);

                    if (assembly == null)
                    {
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    var msg = string.Format("Failed to Load Hook Assembly '{0}'", hookAssembly.Location);

                    Log.Warn(msg, ex);
                }

                // Select is lazy, so each type is loaded as the loop reaches it. Null results from
                // GetItemType are dropped.
                var windsorInstallerTypes = hookAssembly.HookInstallers.Select( hookInstallerConfigurationElement => GetItemType(hookInstallerConfigurationElement, assembly) ).Where(windsorInstaller => windsorInstaller != null);

                foreach (var windsorInstallerType in windsorInstallerTypes)
                {
                    try
                    {
                        // Each installer needs a public parameterless constructor. A failure in
                        // construction or Install is logged, and the next installer still runs.
                        var windsorInstaller = (IWindsorInstaller)Activator.CreateInstance(windsorInstallerType);

                        if (windsorInstaller == null)
                        {
                            Log.WarnFormat("Unable to instantiate the Hook Item");
                            continue;
                        }

                        _windsorContainer.Install(windsorInstaller);
                    }
                    catch (Exception ex)
                    {
                        var msg = "An exception occured while attempting to load the Hook Item";
                        Log.Warn(msg, ex);
                    }
                }

                var actionTypes = hookAssembly.Actions.Select(action => GetItemType(action, assembly)).Where(actionInstance => actionInstance != null);

                foreach (var actionType in actionTypes)
                {
                    // No name is given, so each action component takes Windsor's default name, the
                    // implementation type's full name.
                    _windsorContainer.Register(Component.For<IInterceptorAction>().ImplementedBy(actionType));
                }

                var hookTypes = hookAssembly.Hooks.Select(action => GetItemType(action, assembly)).Where(actionInstance => actionInstance != null);

                foreach (var hookType in hookTypes)
                {
                    _windsorContainer.Register(Component.For<IHook>().ImplementedBy(hookType));
                }
            }
        }

        /// <summary>
        /// GetType(name, true) throws for an unknown name, so in practice a failure lands in the
        /// catch, is logged, and returns null.
        /// </summary>
        private static Type GetItemType(HookInstallerConfigurationElement hookInstallerConfigurationElement, Assembly assembly)
        {
            try
            {
                Log.InfoFormat("Attempting to Load Hook Item '{0}'", hookInstallerConfigurationElement.Type);

                Type actionType;

                // ReSharper disable once InvertIf
                if (string.IsNullOrWhiteSpace(hookInstallerConfigurationElement.Location))
                {
                    actionType = assembly.GetType(hookInstallerConfigurationElement.Type, true);
                }
                else
                {
                    var location = hookInstallerConfigurationElement.Location;
                    var actionClass = hookInstallerConfigurationElement.Type;

                    Log.InfoFormat("Looking for '{0}' in '{1}'", actionClass, location);

                    var actionAssembly = Assembly.LoadFrom(location);
                    actionType = actionAssembly.GetType(actionClass, true);
                }

                if (actionType != null)
                {
                    return actionType;
                }

                Log.WarnFormat("Unable to load the Hook Item -> '{0}'", hookInstallerConfigurationElement.Type);
            }
            catch (Exception ex)
            {
                var msg = string.Format("An exception occured while attempting to load the Hook Item -> '{0}'", hookInstallerConfigurationElement.Type);
                Log.Warn(msg, ex);
            }

            return null;
        }
    }
}
