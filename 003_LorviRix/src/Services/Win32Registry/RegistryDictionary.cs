using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using LorviRix.Interfaces;

namespace LorviRix.Services.Win32Registry
{
    /// <summary>
    /// Declares the type as a registry key.
    /// The type be an interface or a class that only contains interfaces.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class RegistryKeyAttribute : Attribute
    {
        public RegistryKeyAttribute()
        {
            // These initial values are the ones IsDefaultAttribute tests for. The dictionary falls
            // back to them when TInterface carries no attribute.
            Permissions = Microsoft.Win32.RegistryKeyPermissionCheck.Default;
            Options = Microsoft.Win32.RegistryOptions.None;
        }
        /// <summary>
        /// Gets or sets the options to use when create or open subkeys.
        /// </summary>
        public Microsoft.Win32.RegistryOptions Options
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the access permissions to use when obtaining subkeys.
        /// </summary>
        public Microsoft.Win32.RegistryKeyPermissionCheck Permissions
        {
            get;
            set;
        }
        /// <summary>
        /// True if the property is a reference back to itself.
        /// This is used to trim unnecessary parameter passing
        /// for the common usage scenario of having a reference
        /// back to itself on the registry key interface.
        /// </summary>
        public Boolean IsSelfReference
        {
            get;
            set;
        }
        /// <summary>
        /// Indicates if the attribute has the default settings.
        /// </summary>
        /// <returns>True if the attribute has the default settings, false otherwise.</returns>
        public override bool IsDefaultAttribute()
        {
            // True only when all three values equal what the constructor sets. If a constructor
            // default changes, this check has to change with it.
            return (
                (Options == Microsoft.Win32.RegistryOptions.None) &&
                (Permissions == Microsoft.Win32.RegistryKeyPermissionCheck.Default) &&
                (!IsSelfReference)
            );
        }
    }

    /// <summary>
    /// Provides a dictionary with the registry key name as the dictionary key name, and a strongly
    /// typed interface encapsulating the registry key value.
    /// </summary>
    /// <typeparam name="TKey">
    /// The data type for the key. A type converter attribute must
    /// be applied to the key's type type declaration the defines how
    /// to convert the registry key subkey name to the dictionary key.
    /// For instance, if you want to treat your keys as an
    /// GUID, you might apply a GUID converter attribute to the key type.
    /// </typeparam>
    /// <typeparam name="TInterface">
    /// The interface that the registry key that the registry values are set on.
    /// </typeparam>
    public class RegistryDictionary<TKey, TInterface> : RegistryKeyBase, IDisposableDictionary<TKey, TInterface>
        where TInterface : class
    {
        /// <summary>
        /// Resolved once per closed generic type from the attribute on TInterface only. When
        /// TInterface has no attribute, the defaults are used: Permissions Default and Options
        /// None. Every lookup and enumeration in this class reads Permissions from here, and only
        /// the indexer and enumeration also pass Options.
        /// </summary>
        private static readonly RegistryKeyAttribute Attribute =
            typeof(TInterface).GetCustomAttribute<RegistryKeyAttribute>() ?? new RegistryKeyAttribute();

        private readonly TypeConverter _keyConverter;

        /// <summary>
        /// Initializes a new instance of the RegistryDictionary class.
        /// </summary>
        /// <param name="key">The dictionary registry key.</param>
        /// <param name="parent">An existing instance of the RegistryKeyBase class.</param>
        /// <param name="takeOwnership">
        /// True to take exclusive ownership of the registry key.
        /// </param>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The key is null.
        /// </exception>
        public RegistryDictionary(IRegKey key, RegistryKeyBase parent, bool takeOwnership)
            : base(key, parent, takeOwnership)
        {
            // Every conversion between a subkey name and a TKey goes through this one converter.
            // Its string form must round-trip, or ContainsKey, Remove and the indexer will not
            // find the subkeys that enumeration reported. For an int key with the standard
            // Int32Converter, subkey "42" becomes 42, and 42 becomes "42" again.
            _keyConverter = TypeDescriptor.GetConverter(typeof(TKey));
        }

        #region IEnumerable<KeyValuePair<TKey,TInterface>> Members

        /// <summary>
        /// Gets an enumerator that can iterate through the subkeys.
        /// </summary>
        /// <returns>
        /// A Collections.Generic.IEnumerator&lt;KeyValuePair&lt;TKey, TInterface&gt;&gt; that can be used to iterate through the subkeys.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">The registry key is closed</exception>
        public IEnumerator<KeyValuePair<TKey, TInterface>> GetEnumerator() =>
            this.GetSubKeyNames()
            .Select(n => new KeyValuePair<TKey, TInterface>(
                this.StringToKey(n),
                CreateOrOpenSubKeyAs<TInterface>(n, Attribute.Permissions, Attribute.Options))).GetEnumerator();

        /// <summary>
        /// Gets an enumerator that can iterate through the subkeys and values.
        /// </summary>
        /// <returns>
        /// A System.Collections.IEnumerator that can be used to iterate through the subkeys and values.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">The registry key is closed</exception>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();

        #endregion

        #region ICollection<KeyValuePair<TKey,TInterface>> Members

        /// <summary>
        /// The key/value pair add method is always treated as an entry add and interrogates against
        /// the key portion of the pair.  The value portion is ignored.
        /// </summary>
        /// <param name="item">The pair to add.</param>
        public void Add(KeyValuePair<TKey, TInterface> item)
        {
            // Forwards to the two-argument Add, so both Add overloads always throw
            // InvalidOperationException. IsReadOnly still reports false because Remove and Clear
            // do change the registry.
            this.Add(item.Key, item.Value);
        }

        /// <summary>
        /// Always throws.
        /// </summary>
        public void Add(TKey key, TInterface value)
        {
            throw new InvalidOperationException(
                $"{typeof(RegistryDictionary<,>).FullName} does not " +
                "support the Add method.  Use the indexer instead.");
        }

        /// <summary>
        /// Removes all dictionary entries.
        /// </summary>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// The registry key is closed, is the root, or the parent key
        /// was not opened for write access.
        /// </exception>
        public void Clear()
        {
            // retrieve all the subkey names
            var subkeys = this.GetSubKeyNames();
            // delete each subkey
            foreach (var subkeyName in subkeys)
            {
                // Each entry is removed with its whole tree, the same way Remove does it. When
                // there are no subkeys, the loop does nothing.
                this.DeleteSubKeyTree(subkeyName, false);
            }
        }

        /// <summary>
        /// Identifies whether or not a key exists for the specified
        /// key:value pair.  The value is not used and only the key
        /// is used for verification.
        /// </summary>
        /// <param name="item">The key:value pair to check.</param>
        /// <returns>True if the key exists, false otherwise.</returns>
        public bool Contains(KeyValuePair<TKey, TInterface> item) =>
            ContainsKey(item.Key);

        /// <summary>
        /// Copies the elements of the System.Collections.Generic.ICollection&lt;KeyValuePair&lt;TKey,TInterface&gt;&gt;
        /// to an array, starting at a particular System.Array index.
        /// </summary>
        /// <param name="array">The array to copy into.</param>
        /// <param name="arrayIndex">The array index to copy into.</param>
        public void CopyTo(KeyValuePair<TKey, TInterface>[] array, int arrayIndex)
        {
            // Each step opens the subkey through the enumerator. The array must have room for
            // every entry from arrayIndex onward. If it does not, the store throws
            // IndexOutOfRangeException part-way, and earlier slots stay written.
            foreach (var kvp in this)
            {
                array[arrayIndex++] = kvp;
            }
        }

        /// <summary>
        /// Removes the entry for the specified key:value pair.
        /// The value is not used and only the key is used.
        /// </summary>
        /// <param name="item">The key:value pair to remove.</param>
        /// <returns>True if the entry was removed, false otherwise.</returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// The registry key is closed, is the root, or the parent key
        /// was not opened for write access.
        /// </exception>
        public bool Remove(KeyValuePair<TKey, TInterface> item)
        {
            return this.Remove(item.Key);
        }

        /// <summary>
        /// Removes the entry with the specified key.
        /// </summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns>Always true.</returns>
        public bool Remove(TKey key)
        {
            // The same delete call that Clear uses, so the entry is removed together with
            // everything nested under it.
            this.DeleteSubKeyTree(this.KeyToString(key), false);
            // Returns true whether or not the subkey existed. Callers that need to know whether an
            // entry was present must call ContainsKey first.
            return true;
        }

        /// <summary>
        /// Gets the number of elements actually contained in the System.Collections.Generic.ICollection&lt;KeyValuePair&lt;TKey,TInterface&gt;&gt;.
        /// </summary>
        /// <returns>
        /// The number of elements actually contained in the System.Collections.Generic.ICollection&lt;KeyValuePair&lt;TKey,TInterface&gt;&gt;.
        /// NOTE:  This is brute force and requires traversing every subkey.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">The registry key is closed</exception>
        public int Count => this.GetSubKeyNames().Count();

        /// <summary>
        /// Gets a value indicating whether the System.Collections.Generic.ICollection&lt;KeyValuePair&lt;TKey,TInterface&gt;&gt;
        /// is read-only.
        /// </summary>
        /// <returns>True if the collection is read-only, false otherwise.</returns>
        public bool IsReadOnly => false;

        #endregion

        #region IDictionary<TKey,TData> Members

        /// <summary>
        /// Determines whether the System.Collections.Generic.IDictionary&lt;TKey,TInterface&gt;
        /// contains an element with the specified key
        /// </summary>
        /// <param name="key">The key to interrogate.</param>
        /// <returns>
        /// True if the System.Collections.Generic.IDictionary&lt;TKey,TInterface&gt;
        /// contains an element with the key, false otherwise.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// The registry key is closed, is the root, or the parent key
        /// was not opened for write access.
        /// </exception>
        public bool ContainsKey(TKey key)
        {
            var keyName = this.KeyToString(key);
            // Registry subkey names are compared without regard to case, so the match is ordinal
            // and case-insensitive. Every subkey name is listed on each call instead of opening
            // the subkey, which keeps this a pure check.
            return GetSubKeyNames().Any(n => keyName.Equals(n, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key for the value to retrieve.</param>
        /// <param name="value">
        /// A value assigned to the TInterface out parameter, or null if the value is not found.
        /// </param>
        /// <returns>
        /// True if the System.Collections.Generic.IDictionary&lt;TKey,TInterface&gt;
        /// contains an element with the specified key, otherwise; false.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">The registry key is closed</exception>
        public bool TryGetValue(TKey key, out TInterface value)
        {
            // Opens with OpenSubKeyAs, not CreateOrOpenSubKeyAs, and passes no Options. The result
            // is true exactly when a non-null object comes back, and value then holds that same
            // object.
            value = OpenSubKeyAs<TInterface>(KeyToString(key), Attribute.Permissions);
            return value != null;
        }

        /// <summary>
        /// Gets or sets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key of the value to get or set.</param>
        /// <returns>
        /// The property of the value with the specified key.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// This exception is thrown if an attempt is made to set
        /// the indexer.
        /// </exception>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// The specified key is null or empty.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// The registry key is closed, is the root, or the parent key
        /// was not opened for write access.
        /// </exception>
        public TInterface this[TKey key]
        {
            get
            {
                // Unlike TryGetValue, this goes through CreateOrOpenSubKeyAs and also passes the
                // attribute's Options. Use ContainsKey or TryGetValue when a lookup must only open
                // an existing subkey.
                return CreateOrOpenSubKeyAs<TInterface>(KeyToString(key), Attribute.Permissions, Attribute.Options);
            }
            set
            {
                // Assignment is always refused. Settings are changed through the object returned
                // by the getter.
                throw new InvalidOperationException(
                    $"{typeof(RegistryDictionary<,>).FullName} does not " +
                    "support the set_Item method.  Use the get_Item instead.");
            }
        }

        /// <summary>
        /// Gets an System.Collections.Generic.ICollection&lt;TKey&gt; containing the keys of the.
        /// </summary>
        /// <returns>
        /// A System.Collections.Generic.ICollection&lt;TKey&gt; containing the keys of the
        /// System.Collections.Generic.IDictionary&lt;TKey,TInterface&gt;.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">The registry key is closed</exception>
        public ICollection<TKey> Keys => this.GetSubKeyNames().Select(StringToKey).ToList();

        /// <summary>
        /// Gets an System.Collections.Generic.ICollection&lt;TInterface&gt; containing
        /// the property of the.
        /// </summary>
        /// <returns>
        /// A System.Collections.Generic.ICollection&lt;TInterface&gt; containing the
        /// property of the System.Collections.Generic.IDictionary&lt;TKey,TInterface&gt;.
        /// NOTE:  This is brute force and requires traversing every subkey.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// The dictionary key has no effective conversion, or
        /// the conversion has failed.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// TKey is not a valid type or does not have a converter.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The user does not have the permissions required to read the registry key.
        /// </exception>
        /// <exception cref="ObjectDisposedException">The registry key is closed</exception>
        public ICollection<TInterface> Values => this.Select(x => x.Value).ToList();

        #endregion

        #region  UTILITY METHODS

        private TKey StringToKey(string name)
        {
            // A converter failure surfaces here, during enumeration or Keys, for any subkey whose
            // name the converter cannot parse. One foreign subkey makes the whole listing throw.
            return (TKey) _keyConverter.ConvertFromString(name);
        }

        private string KeyToString(TKey key)
        {
            // Uses the converter's current-culture overload, the same as StringToKey. For
            // culture-sensitive key types, the same key can therefore map to different subkey
            // names under different cultures.
            return _keyConverter.ConvertToString(key);
        }

        #endregion
    }
}
