using System.Configuration;
using System.Linq;
using System.Reflection;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.ModelBuilder;
using LorviRix.Adapters.ioc.Castle.Attributes;

namespace LorviRix.Adapters.ioc.Castle.Contributors
{
    public class UseAppSettingContributor : IContributeComponentModelConstruction
    {
        /// <summary>
        /// All parameters of every candidate constructor are scanned. A null Name means the
        /// parameter's own name is the setting key.
        /// </summary>
        public void ProcessModel(IKernel kernel, ComponentModel model)
        {
            foreach (var contrParam in model.Constructors.SelectMany(c => c.Constructor.GetParameters())
                                .Select(p => new { p, attr = p.GetCustomAttribute<UseAppSettingAttribute>() })
                                .Where(a => a.attr != null)
                                .GroupBy(a => a.p.Name).Select(g => g.First())
                                .Select(a => new {
                                    a.p,
                                    settingName = a.attr.Name,
                                    defaultValue = a.attr.Default
                                })
                                .Select(a => new { Dependency = DependencyOnAppSettingsValue(a.p.Name, a.settingName ?? a.p.Name), Default = a.defaultValue }))
            {
                // The default is used only when the setting key is missing. An empty setting value
                // is kept as it is.
                model.Parameters.Add(contrParam.Dependency.Key, contrParam.Dependency.Value ?? contrParam.Default?.ToString());
            }

            // Properties are keyed by their dependency key, but the setting name falls back to the
            // property name.
            foreach (var propParam in model.Properties
                            .Select(p => new { p, attr = p.Property.GetCustomAttribute<UseAppSettingAttribute>() })
                            .Where(a => a.attr != null)
                            .Select(a => new {
                                a.p,
                                settingName = a.attr.Name,
                                defaultValue = a.attr.Default
                            })
                            .Select(a => new { Dependency = DependencyOnAppSettingsValue(a.p.Dependency.DependencyKey, a.settingName ?? a.p.Property.Name), Default = a.defaultValue }))
            {
                // Values are stored as strings, so the container converts them to the member type.
                model.Parameters.Add(propParam.Dependency.Key, propParam.Dependency.Value ?? propParam.Default?.ToString());
            }
        }

        private Parameter DependencyOnAppSettingsValue(string dependencyName, string settingName)
        {
            // AppSettings.Get returns null for a missing key, which triggers the default.
            var value = ConfigurationManager.AppSettings.Get(settingName);
            return Parameter.ForKey(dependencyName).Eq(value);
        }
    }
}
