/*
 * Registry abstractions. IRegKey mirrors Microsoft.Win32 key operations (reading and writing
 * values, creating, opening and deleting subkeys) and adds renaming and copying. IRegistryRoot
 * hands out the LocalMachine, Users and CurrentUser roots. IRegistryKey describes a key by path,
 * name and default value, and IWrappedRegKey can be detached from its parent. Keys are
 * IDisposable, so the caller disposes the keys it opens or creates.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LorviRix.Interfaces
{
    public interface IRegKey : System.IDisposable
    {
        string Name { get; }
        RegistryKeyPermissionCheck Permissions { get; }
        SafeHandle Handle { get; }
        IEnumerable<string> GetValueNames();
        object GetValue(string name, object defaultValue, RegistryValueOptions options);
        RegistryValueKind GetValueKind(string name);
        void SetValue(string name, object value);
        void SetValue(string name, object value, RegistryValueKind valueKind);
        void DeleteValue(string name, bool throwOnMissingValue);
        IEnumerable<string> GetSubKeyNames();
        IRegKey OpenSubKey(string name, RegistryKeyPermissionCheck permissions);
        IRegKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissions);
        IRegKey CreateSubKey(string subkey, RegistryKeyPermissionCheck permissions, RegistryOptions options);
        void DeleteSubKeyTree(string subKey, bool throwOnMissingSubKey);
        /// <summary>
        /// Rename and copy report their outcome as a bool.
        /// </summary>
        bool RenameSubKey(string srcSubKey, string destSubKey);
        bool CopySubKey(string srcSubKey, string destSubKey);
        /// <summary>
        /// Views this key as another disposable type T; takeOwnership defaults to true.
        /// </summary>
        T UnsafeAs<T>(bool takeOwnership = true) where T : class, System.IDisposable;
    }

    public interface IRegistryKey
    {
        string Path { get; }
        string Name { get; }
        string Default { get; set; }
    }

    public interface IRegistryRoot
    {
        IRegKey LocalMachine { get; }
        IRegKey Users { get; }
        IRegKey CurrentUser { get; }
    }

    public interface IWrappedRegKey : IRegKey
    {
        string ShortName { get; }
        void DetachFromParent();
    }
}
