/*
 * Return-value attribute naming a result translator component, either directly by name or through
 * a type converted to a component name.
 */
using Castle.Core;
using System;
using System.Reflection;

namespace LorviRix.Adapters.ioc.Castle.Facilities.ResultTranslation
{
    [AttributeUsage(AttributeTargets.ReturnValue)]
    public class ResultTranslatorAttribute : AbstractResultTranslatorAttribute
    {
        private readonly string _translatorComponentName;

        /// <summary>
        /// The method argument is ignored, so the same name applies wherever this attribute
        /// appears.
        /// </summary>
        public override string GetTranslatorComponentName(MethodInfo method) => _translatorComponentName;

        public ResultTranslatorAttribute(string translatorComponentName)
        {
            _translatorComponentName = translatorComponentName;
        }

        /// <summary>
        /// The type is turned into the name that ComponentName.DefaultNameFor produces for it.
        /// </summary>
        public ResultTranslatorAttribute(Type translatorComponentType) : this(ComponentName.DefaultNameFor(translatorComponentType))
        {
        }
    }
}
