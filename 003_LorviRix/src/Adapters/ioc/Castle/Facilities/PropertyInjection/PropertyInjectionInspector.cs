/*
 * Adds a property dependency to a Castle component model for each property marked with
 * InjectedAttribute, anywhere in the implementation's class chain below object, public or not.
 * Each one becomes a PropertySet holding a PropertyInfoProxy and a DependencyModel named and typed
 * after the property, optional as the attribute says.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.ModelBuilder;

namespace LorviRix.Adapters.ioc.Castle.Facilities.PropertyInjection
{
    public class PropertyInjectionInspector : IContributeComponentModelConstruction
    {
        public void ProcessModel(IKernel kernel, ComponentModel model)
        {
            // DeclaredOnly per type lists each declared property once and still reaches private
            // properties of base classes, which the derived type would not report.
            foreach (var info in GetAncestorHierarchy(model.Implementation)
                .SelectMany(t => t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Select(p => new {p, a = p.GetCustomAttribute<InjectedAttribute>()})
                .Where(a => a.a != null)
                .Select(a => new {a.p, a.a.IsOptional}))
            {
                model.AddProperty(new PropertySet(
                   new PropertyInfoProxy(info.p),
                   new DependencyModel(info.p.Name, info.p.PropertyType, info.IsOptional)
                ));
            }
        }

        private IEnumerable<Type> GetAncestorHierarchy(Type type)
        {
            // Yields the type and then its bases, stopping before object; e.g. C : B yields C then
            // B. A null type, such as a model without an implementation, yields nothing.
            return type == null || type == typeof(object)
                ? Enumerable.Empty<Type>()
                : Enumerable.Repeat(type, 1).Concat(GetAncestorHierarchy(type.BaseType));
        }
    }
}
