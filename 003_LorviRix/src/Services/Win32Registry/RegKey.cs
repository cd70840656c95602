using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using LorviRix.Interfaces;

namespace LorviRix.Services.Win32Registry
{
    /// <summary>
    /// IRegKey over an open Microsoft.Win32.RegistryKey; disposing closes the key. Mono shares one
    /// handle among the open keys of a path and closing any of them invalidates the others, so a
    /// key is closed only when it is the last one open on its path (it is flushed otherwise).
    /// </summary>
    public class RegKey : IRegKey
    {
        private static readonly Dictionary<string, int> OpenKeys = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        private readonly RegistryKey _key;
        private bool _disposed;

        public RegKey(RegistryKey key)
        {
            _key = key;
            lock (OpenKeys)
                OpenKeys[key.Name] = OpenKeys.TryGetValue(key.Name, out var open) ? open + 1 : 1;
        }

        public string Name => _key.Name;
        public RegistryKeyPermissionCheck Permissions { get; private set; } = RegistryKeyPermissionCheck.Default;
        public SafeHandle Handle => _key.Handle;

        public IEnumerable<string> GetValueNames() => _key.GetValueNames();
        public object GetValue(string name, object defaultValue, RegistryValueOptions options) => _key.GetValue(name, defaultValue, options);
        public RegistryValueKind GetValueKind(string name) => _key.GetValueKind(name);

        public void SetValue(string name, object value)
        {
            _key.SetValue(name, value);
            _key.Flush();
        }

        public void SetValue(string name, object value, RegistryValueKind valueKind)
        {
            _key.SetValue(name, value, valueKind);
            _key.Flush();
        }

        public void DeleteValue(string name, bool throwOnMissingValue)
        {
            _key.DeleteValue(name, throwOnMissingValue);
            _key.Flush();
        }

        public IEnumerable<string> GetSubKeyNames() => _key.GetSubKeyNames();

        public IRegKey OpenSubKey(string name, RegistryKeyPermissionCheck permissions)
        {
            return Wrap(_key.OpenSubKey(name, permissions), permissions);
        }

        public IRegKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissions)
        {
            return Wrap(_key.CreateSubKey(subkey, permissions), permissions);
        }

        public IRegKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissions, RegistryOptions options)
        {
            return Wrap(_key.CreateSubKey(subkey, permissions, options), permissions);
        }

        public void DeleteSubKeyTree(string subKey, bool throwOnMissingSubKey)
        {
            _key.DeleteSubKeyTree(subKey, throwOnMissingSubKey);
        }

        public bool RenameSubKey(string srcSubKey, string destSubKey)
        {
            if (!CopySubKey(srcSubKey, destSubKey))
                return false;
            _key.DeleteSubKeyTree(srcSubKey, false);
            return true;
        }

        public bool CopySubKey(string srcSubKey, string destSubKey)
        {
            using (var src = _key.OpenSubKey(srcSubKey))
            {
                if (src == null)
                    return false;
                using (var dest = _key.CreateSubKey(destSubKey))
                {
                    Copy(src, dest);
                }
            }
            return true;
        }

        public T UnsafeAs<T>(bool takeOwnership = true) where T : class, IDisposable
        {
            return RegistryKeyBase.As<T>(this, null, takeOwnership);
        }

        public void Dispose()
        {
            lock (OpenKeys)
            {
                if (_disposed)
                    return;
                _disposed = true;
                var open = OpenKeys[_key.Name] - 1;
                if (open > 0)
                {
                    OpenKeys[_key.Name] = open;
                    _key.Flush();
                    return;
                }
                OpenKeys.Remove(_key.Name);
            }
            _key.Dispose();
        }

        private static IRegKey Wrap(RegistryKey key, RegistryKeyPermissionCheck permissions)
        {
            return key == null ? null : new RegKey(key) { Permissions = permissions };
        }

        private static void Copy(RegistryKey src, RegistryKey dest)
        {
            foreach (var name in src.GetValueNames())
                dest.SetValue(name, src.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames), src.GetValueKind(name));
            foreach (var name in src.GetSubKeyNames())
            {
                using (var srcChild = src.OpenSubKey(name))
                using (var destChild = dest.CreateSubKey(name))
                {
                    Copy(srcChild, destChild);
                }
            }
        }
    }

    /// <summary>
    /// The machine's registry hives.
    /// </summary>
    public class RegistryRoot : IRegistryRoot
    {
        public IRegKey LocalMachine => new RegKey(Registry.LocalMachine);
        public IRegKey Users => new RegKey(Registry.Users);
        public IRegKey CurrentUser => new RegKey(Registry.CurrentUser);
    }
}
