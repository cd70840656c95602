/*
 * Decides which Windsor installer types run and in what order: each type is ranked by the priority
 * on its WindsorInstallerPriorityAttribute, lowest first, and an optional filter then drops types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core;
using Castle.Windsor;
using Castle.Windsor.Installer;

namespace Obrotro.AppLayering.Agent.Service
{
    public class WindsorInstallerFactory : InstallerFactory
    {
        private readonly Func<Type, bool> _filter;

        public WindsorInstallerFactory(Func<Type, bool> filter = null)
        {
            _filter = filter;
        }

        public override IEnumerable<Type> Select(IEnumerable<Type> installerTypes)
        {
            // OrderBy is ascending and stable, so a type marked with priority 10 comes before an
            // unmarked type at 100, and types with equal priorities keep their incoming order.
            IEnumerable<Type> types = installerTypes.OrderBy(t => GetPriority(t));

            // With no filter, every type is kept.
            if (_filter != null)
                types = types.Where(_filter);

            return types;
        }

        private int GetPriority(System.Reflection.ICustomAttributeProvider installerType)
        {
            // Because inherit is false, an attribute on a base class is ignored.
            return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<WindsorInstallerPriorityAttribute>(
                       installerType.GetCustomAttributes(typeof(WindsorInstallerPriorityAttribute), inherit: false)))?.Priority ??
                   WindsorInstallerPriorityAttribute.DefaultPriority;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class WindsorInstallerPriorityAttribute : System.Attribute
    {
        public const int DefaultPriority = 100;

        public WindsorInstallerPriorityAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; private set; }
    }
}
