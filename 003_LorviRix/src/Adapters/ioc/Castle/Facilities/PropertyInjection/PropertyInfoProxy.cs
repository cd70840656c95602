/*
 * Wraps a PropertyInfo and forwards every member straight to it, so name, types, attributes and
 * accessors read as the wrapped property's. The one difference is GetSetMethod, which disregards
 * its nonPublic argument. PropertyInjectionInspector hands this wrapper to Castle's PropertySet in
 * place of the raw property. Anything Castle asks about the property during injection therefore
 * passes through here.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;

namespace LorviRix.Adapters.ioc.Castle.Facilities.PropertyInjection
{
    [ExcludeFromCodeCoverage]
    public class PropertyInfoProxy : PropertyInfo
    {
        /// <summary>
        /// The wrapped property; a null info is not checked here and fails on the first forwarded
        /// call.
        /// </summary>
        private readonly PropertyInfo _info;

        public PropertyInfoProxy(PropertyInfo info)
        {
            _info = info;
        }

        /// <summary>
        /// Attribute queries read the wrapped property's own metadata, passing inherit through
        /// unchanged.
        /// </summary>
        public override bool IsDefined(Type attributeType, bool inherit)
        {
            return _info.IsDefined(attributeType, inherit);
        }

        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            return _info.GetValue(obj, invokeAttr, binder, index, culture);
        }

        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture)
        {
            _info.SetValue(obj, value, invokeAttr, binder, index, culture);
        }

        public override MethodInfo[] GetAccessors(bool nonPublic)
        {
            return _info.GetAccessors(nonPublic);
        }

        public override MethodInfo GetGetMethod(bool nonPublic)
        {
            return _info.GetGetMethod(nonPublic);
        }

        /// <summary>
        /// Always asks for non-public setters too, so a caller requesting only a public setter
        /// still receives a private or protected one. This lets injection fill properties whose
        /// setters are not public.
        /// </summary>
        public override MethodInfo GetSetMethod(bool nonPublic)
        {
            return _info.GetSetMethod(true);
        }

        public override ParameterInfo[] GetIndexParameters()
        {
            return _info.GetIndexParameters();
        }

        public override string Name
        {
            // Name feeds the DependencyModel the inspector builds, so it matches the real property
            // name.
            get { return _info.Name; }
        }

        public override Type DeclaringType
        {
            get { return _info.DeclaringType; }
        }

        public override Type ReflectedType
        {
            get { return _info.ReflectedType; }
        }

        public override Type PropertyType
        {
            get { return _info.PropertyType; }
        }

        public override PropertyAttributes Attributes
        {
            get { return _info.Attributes; }
        }

        public override bool CanRead
        {
            get { return _info.CanRead; }
        }

        public override bool CanWrite
        {
            get { return _info.CanWrite; }
        }

        public override object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return _info.GetCustomAttributes(attributeType, inherit);
        }

        public override object[] GetCustomAttributes(bool inherit)
        {
            return _info.GetCustomAttributes(inherit);
        }
    }
}
