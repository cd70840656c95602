/*
 * Base for return-value attributes that name, per method, the component that translates that
 * method's result.
 */
using System;
using System.Reflection;

namespace LorviRix.Adapters.ioc.Castle.Facilities.ResultTranslation
{
    public abstract class AbstractResultTranslatorAttribute : Attribute
    {
        public abstract string GetTranslatorComponentName(MethodInfo method);
    }
}
