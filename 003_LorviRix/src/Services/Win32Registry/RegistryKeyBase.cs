using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Castle.DynamicProxy;
using Microsoft.Win32;
using LorviRix.Interfaces;

namespace LorviRix.Services.Win32Registry
{
    /// <summary>
    /// An open registry key that belongs to a parent: disposing the parent disposes the children it
    /// still holds, and disposing a key closes it when it owns it.
    /// </summary>
    public abstract class RegistryKeyBase : IWrappedRegKey
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();

        private readonly IRegKey _key;
        private readonly bool _ownsKey;
        private readonly List<RegistryKeyBase> _children = new List<RegistryKeyBase>();
        private RegistryKeyBase _parent;

        protected RegistryKeyBase(IRegKey key, RegistryKeyBase parent, bool takeOwnership)
        {
            _key = key ?? throw new ArgumentNullException(nameof(key));
            _ownsKey = takeOwnership;
            _parent = parent;
            _parent?._children.Add(this);
        }

        /// <summary>
        /// A proxy of the interface T over the key: its properties read and write the key's values
        /// and its IDictionary properties are dictionaries over subkeys.
        /// </summary>
        internal static T As<T>(IRegKey key, RegistryKeyBase parent, bool takeOwnership) where T : class
        {
            var target = new RegistryInterface(key, parent, takeOwnership);
            return (T)Generator.CreateInterfaceProxyWithTargetInterface(typeof(IWrappedRegKey), new[] { typeof(T) }, target, new IInterceptor[] { target });
        }

        public string ShortName => _key.Name.Substring(_key.Name.LastIndexOf('\\') + 1);

        public void DetachFromParent()
        {
            _parent?._children.Remove(this);
            _parent = null;
        }

        public T OpenSubKeyAs<T>(string name, RegistryKeyPermissionCheck permissions) where T : class
        {
            var subKey = _key.OpenSubKey(name, permissions);
            return subKey == null ? null : As<T>(subKey, this, true);
        }

        public T CreateOrOpenSubKeyAs<T>(string name, RegistryKeyPermissionCheck permissions, RegistryOptions options) where T : class
        {
            return As<T>(_key.CreateSubKey(name, permissions, options), this, true);
        }

        public void Dispose()
        {
            foreach (var child in _children.ToList())
                child.Dispose();
            DetachFromParent();
            if (_ownsKey)
                _key.Dispose();
        }

        #region IRegKey forwarded to the key

        public string Name => _key.Name;
        public RegistryKeyPermissionCheck Permissions => _key.Permissions;
        public SafeHandle Handle => _key.Handle;
        public IEnumerable<string> GetValueNames() => _key.GetValueNames();
        public object GetValue(string name, object defaultValue, RegistryValueOptions options) => _key.GetValue(name, defaultValue, options);
        public RegistryValueKind GetValueKind(string name) => _key.GetValueKind(name);
        public void SetValue(string name, object value) => _key.SetValue(name, value);
        public void SetValue(string name, object value, RegistryValueKind valueKind) => _key.SetValue(name, value, valueKind);
        public void DeleteValue(string name, bool throwOnMissingValue) => _key.DeleteValue(name, throwOnMissingValue);
        public IEnumerable<string> GetSubKeyNames() => _key.GetSubKeyNames();
        public IRegKey OpenSubKey(string name, RegistryKeyPermissionCheck permissions) => _key.OpenSubKey(name, permissions);
        public IRegKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissions) => _key.CreateSubKey(subkey, permissions);
        public IRegKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissions, RegistryOptions options) => _key.CreateSubKey(subkey, permissions, options);
        public void DeleteSubKeyTree(string subKey, bool throwOnMissingSubKey) => _key.DeleteSubKeyTree(subKey, throwOnMissingSubKey);
        public bool RenameSubKey(string srcSubKey, string destSubKey) => _key.RenameSubKey(srcSubKey, destSubKey);
        public bool CopySubKey(string srcSubKey, string destSubKey) => _key.CopySubKey(srcSubKey, destSubKey);
        public T UnsafeAs<T>(bool takeOwnership = true) where T : class, IDisposable => As<T>(this, null, takeOwnership);

        #endregion

        /// <summary>
        /// The target and interceptor of a registry interface proxy. Members of IWrappedRegKey go
        /// to the key; the interface's own properties are its values (a missing value reads as the
        /// property's [DefaultValue]) and its IDictionary properties are subkeys.
        /// </summary>
        private sealed class RegistryInterface : RegistryKeyBase, IInterceptor
        {
            public RegistryInterface(IRegKey key, RegistryKeyBase parent, bool takeOwnership)
                : base(key, parent, takeOwnership)
            {
            }

            public void Intercept(IInvocation invocation)
            {
                var method = invocation.Method;
                if (method.DeclaringType.IsAssignableFrom(typeof(IWrappedRegKey)))
                {
                    invocation.Proceed();
                    return;
                }

                var name = method.Name.Substring(4);
                if (method.Name.StartsWith("get_"))
                    invocation.ReturnValue = Read(name, method.DeclaringType.GetProperty(name));
                else if (method.Name.StartsWith("set_"))
                    Write(name, invocation.Arguments[0]);
                else
                    throw new NotSupportedException(method.Name);
            }

            private object Read(string name, PropertyInfo property)
            {
                var type = property.PropertyType;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                {
                    var dictionaryType = typeof(RegistryDictionary<,>).MakeGenericType(type.GetGenericArguments());
                    return Activator.CreateInstance(dictionaryType, CreateSubKey(name, RegistryKeyPermissionCheck.Default), this, true);
                }

                var value = GetValue(name, null, RegistryValueOptions.None);
                if (value == null)
                {
                    var defaultValue = property.GetCustomAttribute<DefaultValueAttribute>();
                    return defaultValue != null ? defaultValue.Value : (type.IsValueType ? Activator.CreateInstance(type) : null);
                }

                var valueType = Nullable.GetUnderlyingType(type) ?? type;
                if (valueType.IsEnum)
                    return value is string ? Enum.Parse(valueType, (string)value) : Enum.ToObject(valueType, value);
                if (valueType == typeof(Guid))
                    return Guid.Parse((string)value);
                if (valueType == typeof(DateTime))
                    return DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                if (valueType == typeof(bool))
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture) != 0;
                return Convert.ChangeType(value, valueType, CultureInfo.InvariantCulture);
            }

            private void Write(string name, object value)
            {
                if (value == null)
                    DeleteValue(name, false);
                else if (value is int || value is bool)
                    SetValue(name, Convert.ToInt32(value), RegistryValueKind.DWord);
                else if (value is DateTime)
                    SetValue(name, ((DateTime)value).ToString("o", CultureInfo.InvariantCulture), RegistryValueKind.String);
                else
                    SetValue(name, Convert.ToString(value, CultureInfo.InvariantCulture), RegistryValueKind.String);
            }
        }
    }
}
